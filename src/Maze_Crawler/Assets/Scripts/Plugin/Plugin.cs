/*
 * Rolls for genre plugins (RPG, SLG, SG) at grade C, B or A, with odds that scale with the saved
 * Coding stat, stores any upgrade in PlayerPrefs and returns a code telling the caller what was
 * found. Each genre has a string key holding "C", "B", "A" or "S", where an empty string means
 * none, and a paired time key holding that grade's speed-up value. Whenever a grade is stored, the
 * genre's two Develop game times are recomputed through Develop.SetGameTime. Grade S is never
 * rolled here, and only the three Get…SPlug methods grant it.
 */
using UnityEngine;

public class Plugin : MonoBehaviour
{
    public const string RPGPlug = "RPGPlug", SLGPlug = "SLGPlug", SGPlug = "SGPlug";
    public const string RPGPlugTime = "RPGPlugTime", SLGPlugTime = "SLGPlugTime", SGPlugTime = "SGPlugTime";//获取加速的时候游戏的时间差
    //文章结算
    public static double CScore = 1.1, BScore = 1.4, AScore = 1.8, SScore = 2.3;
    //文章的等级
    public const string LevelC = "C", LevelB = "B", LevelA = "A", LevelS = "S";
    //查插件的结果
    public const int FindNoPlug = 0;
    /// <summary>
    /// Find codes 1–9 encode genre and grade: RPG is 1–3, SLG 4–6 and SG 7–9, and within each genre
    /// the codes run A, B, C, so a lower number is a better plugin.
    /// </summary>
    public const int FindPRGAPlug = 1, FindPRGBPlug = 2, FindPRGCPlug = 3;
    public const int FindSLGAPlug = 4, FindSLGBPlug = 5, FindSLGCPlug = 6;
    public const int FindSGAPlug = 7, FindSGBPlug = 8, FindSGCPlug = 9;
    //删改
    public const int FindOldPlug = 10;
    //加速的时间记录
    public const int RPGLevelCTime = 20, RPGLevelBTime = 45, RPGLevelATime = 70, RPGLevelSTime = 85;
    /// <summary>
    /// Within each genre the stored time rises with grade, from C through B and A to S, with the
    /// RPG values the largest and the SG values the smallest.
    /// </summary>
    public const int SLGLevelCTime = 10, SLGLevelBTime = 25, SLGLevelATime = 40, SLGLevelSTime = 52;
    public const int SGLevelCTime = 5,SGLevelBTime = 10, SGLevelATime = 16, SGLevelSTime = 22;
    //获取插件返回随机值
    public static int FindNormalPlugin(){
        //基础编程值 
        int Coding = PlayerPrefs.GetInt("Coding");
        int SearchPlugNum = 0; 
        int[] CPlugNumArr = {FindPRGCPlug,FindSLGCPlug,FindSGCPlug};
        int[] BPlugNumArr = {FindPRGBPlug,FindSLGBPlug,FindSGBPlug};
        int[] APlugNumArr = {FindPRGAPlug,FindSLGAPlug,FindSGAPlug};
        
        // The rates grow linearly with Coding, so with Coding 100 they are 0.02, 0.1 and 0.3.
        float APlugRate = 0.0002f * Coding;
        float BPlugRate = 0.001f * Coding;
        float CPlugRate = 0.003f * Coding;

        string RPGPlugLevel = PlayerPrefs.GetString(RPGPlug);
        string SLGPlugLevel = PlayerPrefs.GetString(SLGPlug);
        string SGPlugLevel = PlayerPrefs.GetString(SGPlug);

        
        // Each branch draws a fresh Random.value, so a lower grade is tried only after the higher
        // roll fails. With Coding 100 the real odds are 2% for A, 0.98 × 10% = 9.8% for B and 0.98
        // × 0.9 × 30% ≈ 26.5% for C. Random.Range(0,3) with int bounds excludes 3, so each genre
        // is picked with equal chance.
        if(Random.value <= APlugRate){
            //获得A的插件
            SearchPlugNum = APlugNumArr[Random.Range(0,3)];
            // An A find counts as old only when that genre already holds S, so finding A over an
            // existing A still goes through and rewrites the same grade.
            if((SearchPlugNum == FindPRGAPlug && RPGPlugLevel == LevelS) || (SearchPlugNum == FindSLGAPlug && SLGPlugLevel == LevelS) || (SearchPlugNum == FindSGAPlug && SGPlugLevel == LevelS)){
                SearchPlugNum = FindOldPlug;
            }
        }else if(Random.value <=BPlugRate){
            //获得B的插件
            SearchPlugNum = BPlugNumArr[Random.Range(0,3)];
            // A B find counts as old when the genre already has A or S, so a B find never lowers a
            // better grade.
            if(SearchPlugNum == FindPRGBPlug){
                if(RPGPlugLevel == LevelA || RPGPlugLevel == LevelS){
                    SearchPlugNum = FindOldPlug;
                }
            }else if(SearchPlugNum == FindSLGBPlug){
                 if(SLGPlugLevel == LevelA || SLGPlugLevel == LevelS){
                    SearchPlugNum = FindOldPlug;
                }
            }else if(SearchPlugNum == FindSGBPlug){
                if(SGPlugLevel == LevelA || SGPlugLevel == LevelS){
                    SearchPlugNum = FindOldPlug;
                }
            }
        }else if(Random.value <= CPlugRate){
            //获得C的插件
            SearchPlugNum = CPlugNumArr[Random.Range(0,3)];
            // A C find counts as old when the genre already has B, A or S.
            if(SearchPlugNum == FindPRGCPlug){
                if(RPGPlugLevel == LevelA || RPGPlugLevel == LevelB || RPGPlugLevel == LevelS){
                    SearchPlugNum = FindOldPlug;
                }
            }else if(SearchPlugNum == FindSLGCPlug){
                    if(SLGPlugLevel == LevelA || SLGPlugLevel == LevelB || SLGPlugLevel == LevelS){
                    SearchPlugNum = FindOldPlug;
                }
            }else if(SearchPlugNum == FindSGCPlug){
                    if(SGPlugLevel == LevelA || SGPlugLevel == LevelB || SGPlugLevel == LevelS){
                    SearchPlugNum = FindOldPlug;
                }
            }
        }else{
            //获得无的插件
            SearchPlugNum = FindNoPlug;
        }
        // Each apply block rechecks that the stored grade is not S, writes the grade's time and
        // letter, then calls Develop.SetGameTime for the genre's two game-time keys, passing the
        // time key's name. Codes 0 and 10 match no block and change nothing.
        if(SearchPlugNum == FindPRGCPlug && PlayerPrefs.GetString(RPGPlug) != LevelS){
            PlayerPrefs.SetInt(RPGPlugTime,RPGLevelCTime);
            PlayerPrefs.SetString(RPGPlug,LevelC);
            Develop.SetGameTime("RPGTime_O", RPGPlugTime, Develop.RPGTime_O_value);
            Develop.SetGameTime("RPGTime_C", RPGPlugTime, Develop.RPGTime_C_value);
        }
        if(SearchPlugNum == FindPRGBPlug && PlayerPrefs.GetString(RPGPlug) != LevelS){
            PlayerPrefs.SetInt(RPGPlugTime,RPGLevelBTime);
            PlayerPrefs.SetString(RPGPlug,LevelB);
            Develop.SetGameTime("RPGTime_O", RPGPlugTime, Develop.RPGTime_O_value);
            Develop.SetGameTime("RPGTime_C", RPGPlugTime, Develop.RPGTime_C_value);

        }
        if(SearchPlugNum == FindPRGAPlug && PlayerPrefs.GetString(RPGPlug) != LevelS){
            PlayerPrefs.SetInt(RPGPlugTime,RPGLevelATime);
            PlayerPrefs.SetString(RPGPlug,LevelA);
            Develop.SetGameTime("RPGTime_O", RPGPlugTime, Develop.RPGTime_O_value);
            Develop.SetGameTime("RPGTime_C", RPGPlugTime, Develop.RPGTime_C_value);
        }
        if(SearchPlugNum == FindSLGCPlug && PlayerPrefs.GetString(SLGPlug) != LevelS){
           PlayerPrefs.SetInt(SLGPlugTime,SLGLevelCTime); 
           PlayerPrefs.SetString(SLGPlug,LevelC);
            Develop.SetGameTime("SLGTime_O", SLGPlugTime, Develop.SLGTime_O_value);
            Develop.SetGameTime("SLGTime_C", SLGPlugTime, Develop.SLGTime_C_value);
        }
        if(SearchPlugNum == FindSLGBPlug && PlayerPrefs.GetString(SLGPlug) != LevelS){
            PlayerPrefs.SetInt(SLGPlugTime,SLGLevelBTime);
           PlayerPrefs.SetString(SLGPlug,LevelB);  
            Develop.SetGameTime("SLGTime_O", SLGPlugTime, Develop.SLGTime_O_value);
            Develop.SetGameTime("SLGTime_C", SLGPlugTime, Develop.SLGTime_C_value);
        }
        if(SearchPlugNum == FindSLGAPlug && PlayerPrefs.GetString(SLGPlug) != LevelS){
            PlayerPrefs.SetInt(SLGPlugTime,SLGLevelATime);
            PlayerPrefs.SetString(SLGPlug,LevelA);
            Develop.SetGameTime("SLGTime_O", SLGPlugTime, Develop.SLGTime_O_value);
            Develop.SetGameTime("SLGTime_C", SLGPlugTime, Develop.SLGTime_C_value);
        }
        if(SearchPlugNum == FindSGCPlug && PlayerPrefs.GetString(SGPlug) != LevelS){
           PlayerPrefs.SetInt(SGPlugTime,SGLevelCTime);
           PlayerPrefs.SetString(SGPlug,LevelC);
            Develop.SetGameTime("SGTime_O", SGPlugTime, Develop.SGTime_O_value);
            Develop.SetGameTime("SGTime_C", SGPlugTime, Develop.SGTime_C_value);
        }
        if(SearchPlugNum == FindSGBPlug && PlayerPrefs.GetString(SGPlug) != LevelS){
            PlayerPrefs.SetInt(SGPlugTime,SGLevelBTime);
            PlayerPrefs.SetString(SGPlug,LevelB);
            Develop.SetGameTime("SGTime_O", SGPlugTime, Develop.SGTime_O_value);
            Develop.SetGameTime("SGTime_C", SGPlugTime, Develop.SGTime_C_value);
        }
        if(SearchPlugNum == FindSGAPlug && PlayerPrefs.GetString(SGPlug) != LevelS){
            PlayerPrefs.SetInt(SGPlugTime,SGLevelATime);
            PlayerPrefs.SetString(SGPlug,LevelA);
            Develop.SetGameTime("SGTime_O", SGPlugTime, Develop.SGTime_O_value);
            Develop.SetGameTime("SGTime_C", SGPlugTime, Develop.SGTime_C_value);
        }
        // Returns 0 for nothing found, 1–9 for a plugin that was stored, or 10 when the rolled
        // grade is lower than the grade the genre already holds.
        return SearchPlugNum;
    }

    /// <summary>
    /// Grants S unconditionally, overwriting any lower grade, and refreshes both RPG game times the
    /// same way the rolled grades do.
    /// </summary>
    public static void GetRPGSPlug(){
        PlayerPrefs.SetInt(RPGPlugTime,RPGLevelSTime);
        PlayerPrefs.SetString(RPGPlug,LevelS);
        Develop.SetGameTime("RPGTime_O", RPGPlugTime, Develop.RPGTime_O_value);
        Develop.SetGameTime("RPGTime_C", RPGPlugTime, Develop.RPGTime_C_value);
    }
    /// <summary>
    /// Same as the RPG version, applied to the SLG keys.
    /// </summary>
    public static void GetSLGSPlug(){
        PlayerPrefs.SetInt(SLGPlugTime,SLGLevelSTime);
        PlayerPrefs.SetString(SLGPlug,LevelS);
        Develop.SetGameTime("SLGTime_O", SLGPlugTime, Develop.SLGTime_O_value);
        Develop.SetGameTime("SLGTime_C", SLGPlugTime, Develop.SLGTime_C_value);
    }
    /// <summary>
    /// Same again, applied to the SG keys.
    /// </summary>
    public static void GetSGSPlug(){
        PlayerPrefs.SetInt(SGPlugTime,SGLevelSTime);
        PlayerPrefs.SetString(SGPlug,LevelS);
        Develop.SetGameTime("SGTime_O", SGPlugTime, Develop.SGTime_O_value);
        Develop.SetGameTime("SGTime_C", SGPlugTime, Develop.SGTime_C_value);
    }
}
