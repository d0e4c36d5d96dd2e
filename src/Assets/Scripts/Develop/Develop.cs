/*
 * Runs the new-game development screen and holds the stat rules that other code calls statically;
 * all state lives in PlayerPrefs under the key constants below. The player walks through five
 * pages (start, name, origin type, genre, develop), and the page index is stored in
 * DevProgressPage so OnEnable can restore it. Picking a genre sets GameFinalProgress from the
 * per-genre time keys that Initial seeds. On the develop page each Dev call adds progress, bugs
 * and score, Debug removes bugs and gives back score, and Publish saves the game through
 * Game.SetGameAllInfoValue and clears every in-dev key. Update redraws texts and buttons and
 * recomputes DevAbility every frame.
 */
using UnityEngine.UI;
using UnityEngine;

public class Develop : MonoBehaviour
{
    /// <summary>
    /// Keys of the player's stats. Set4Property also reads a cap under "Max" plus the same key, so
    /// these names and the Max keys below must stay in step.
    /// </summary>
    public const string Coding = "Coding";  //编程力
    public const string Art = "Art";
    public const string Music = "Music";
    public const string Plan = "Plan";
    public const string Originality = "Originality";   //灵感

    public const string Hair = "Hair";  //头发

    /// <summary>
    /// Per-game keys for the game currently in development. DeleteAllDevValue removes them all on
    /// publish, except DevAbility, which is recomputed every frame anyway.
    /// </summary>
    public const string GameName_InDev = "GameName_InDev";
    public const string GameType1_InDev = "GameType1_InDev";
    public const string GameType2_InDev = "GameType2_InDev";
    public const string GameProgress_InDev = "GameProgress_InDev";
    public const string GameFinalProgress = "GameFinalProgress";
    public const string GameScore_InDev = "GameScore_InDev";
    public const string GameBug_InDev = "GameBug_InDev";
    public const string DevProgressPage = "DevProgressPage";
    public const string DevAbility = "DevAbility";

    public const string DevHealth = "DevHealth";

    /// <summary>
    /// Progress each genre needs: the _O keys for an original game and the _C keys for a copied
    /// one. Initial seeds them from the _value constants only when they are missing, so values
    /// lowered by SetGameTime persist.
    /// </summary>
    public const string RPGTime_O = "RPGTime_O";
    public const string RPGTime_C = "RPGTime_C";   //原创与抄袭
    public const string SLGTime_O = "SLGTime_O";
    public const string SLGTime_C = "SLGTime_C";
    public const string SGTime_O = "SGTime_O";
    public const string SGTime_C = "SGTime_C";

    public GameObject AddANewGameBG;
    public GameObject AddNewGameNameBG;
    public GameObject AddNewGameType1BG;
    public GameObject AddNewGameType2BG;
    public GameObject DevBG;

    public GameObject DevBtn;
    public InputField GameNameInputField;
    public Text GameTypeTextInDev;
    public Text GameScoreTextInDev;
    public Text GameBugTextInDev;
    public Text GameProgressTextInDev;
    public GameObject DeBugBtn;
    public GameObject PublishBtn;

    /// <summary>
    /// These exact strings are written to GameType1_InDev and GameType2_InDev and compared against
    /// later (also by DevPage and PlugForScore), so they act as stored values, not just labels.
    /// </summary>
    public const string Orign = "原创";
    public const string Copy = "抄袭";

    public const string RPG = "角色扮演";
    public const string SLG = "模拟策略";
    public const string SmallGame = "益智休闲";

    /// <summary>
    /// Default progress targets. An original game needs more progress than a copy in every genre,
    /// e.g. RPG needs 280 against 160.
    /// </summary>
    public const int RPGTime_O_value = 280;
    public const int RPGTime_C_value = 160;
    public const int SLGTime_O_value = 175;
    public const int SLGTime_C_value = 100;
    public const int SGTime_O_value = 70;
    public const int SGTime_C_value = 40;

    public static int Basic4Property = 20;

    public GameObject CautionCanvas_Go;


    /// <summary>
    /// Upper clamp for SetHair. The lower clamp is 0.
    /// </summary>
    public const int MaxHair = 100000;

    /// <summary>
    /// Stat bands where Set4Property shrinks each gain by 1, 2 or 3. Threshold3 is also the
    /// numerator of the new-bug formula in Dev.
    /// </summary>
    public const int Threshold1 = 300;
    public const int Threshold2 = 600;
    public const int Threshold3 = 1000;
    public const int InitMaxPropertyValue = 1500;
    public const int FinalMaxPropertyValue = 2000;
    /// <summary>
    /// Caps read by Set4Property and raised by Set4PropertyMax, never above FinalMaxPropertyValue.
    /// </summary>
    public const string MaxCoding = "MaxCoding";
    public const string MaxMusic = "MaxMusic";
    public const string MaxArt = "MaxArt";
    public const string MaxPlan = "MaxPlan";


    public const int BasicDevHealth = 4;
    public const int BasicDebugHealth = 4;

    public const int BasicDevAbility = 4;

    void Start()
    {
        Initial();
    }

    /// <summary>
    /// Order within a frame: texts and buttons are drawn from the values stored before
    /// DevAbilityRelation rewrites DevAbility.
    /// </summary>
    void Update()
    {
        ShowText();
        ShowBtns();
        DevAbilityRelation();
    }

    /// <summary>
    /// Derives DevAbility as 4 + a coding bonus (0 below 200, 1 from 200 to 499, 2 from 500) + a
    /// computer bonus (1 for the mid model, 2 for the high model, otherwise 0). Example: coding 300
    /// with the mid computer gives 4+1+1 = 6. Dev reads this value both as progress per step and as
    /// a score multiplier.
    /// </summary>
    void DevAbilityRelation()
    {
        int coding = PlayerPrefs.GetInt(Coding);
        int codingBonus = 0;
        if (coding >= 200 && coding < 500)
        {
            codingBonus = 1;
        }
        if (coding >= 500)
        {
            codingBonus = 2;
        }


        int computerBonus = 0;
        int computerModel = PlayerPrefs.GetInt("ComputerModel");
        if (computerModel == Computer.MidComputerNum)
        {
            computerBonus = 1;
        }
        if (computerModel == Computer.HighComputerNum)
        {
            computerBonus = 2;
        }

        int devAbi = BasicDevAbility + codingBonus + computerBonus;
        print("开发能力：" + devAbi);
        PlayerPrefs.SetInt(DevAbility, devAbi);
    }

    /// <summary>
    /// Seeds DevAbility and the six genre time keys only where they are absent, so values saved in
    /// an earlier session are kept.
    /// </summary>
    void Initial()
    {
        if (!PlayerPrefs.HasKey(DevAbility))
        {
            PlayerPrefs.SetInt(DevAbility, BasicDevAbility);
        }

        if (!PlayerPrefs.HasKey(RPGTime_O))
        {
            PlayerPrefs.SetInt(RPGTime_O, RPGTime_O_value);
        }

        if (!PlayerPrefs.HasKey(RPGTime_C))
        {
            PlayerPrefs.SetInt(RPGTime_C, RPGTime_C_value);
        }

        if (!PlayerPrefs.HasKey(SLGTime_O))
        {
            PlayerPrefs.SetInt(SLGTime_O, SLGTime_O_value);
        }

        if (!PlayerPrefs.HasKey(SLGTime_C))
        {
            PlayerPrefs.SetInt(SLGTime_C, SLGTime_C_value);
        }


        if (!PlayerPrefs.HasKey(SGTime_O))
        {
            PlayerPrefs.SetInt(SGTime_O, SGTime_O_value);
        }

        if (!PlayerPrefs.HasKey(SGTime_C))
        {
            PlayerPrefs.SetInt(SGTime_C, SGTime_C_value);
        }
        

    }

    /// <summary>
    /// Adds value (negative to remove) to Hair and clamps the result to 0..MaxHair.
    /// </summary>
    public static void SetHair(int value)
    {
        int numberAfterChange = PlayerPrefs.GetInt(Hair);
        numberAfterChange += value;
        if (numberAfterChange <= 0)
        {
            numberAfterChange = 0;
        }
        else if (numberAfterChange >= MaxHair)
        {
            numberAfterChange = MaxHair;
        }
        PlayerPrefs.SetInt(Hair, numberAfterChange);
    }


    /// <summary>
    /// Only reads DevHealth and returns its negation (a stored 4 gives -4); nothing is written.
    /// </summary>
    public static int SetDevHealth()
    {
        int addHealthValue = -PlayerPrefs.GetInt(DevHealth);
        return addHealthValue;
    }



    /// <summary>
    /// Adds value to Originality and clamps it to 0..100. AddNewGameType1_OBtn spends the full 100
    /// through this method.
    /// </summary>
    public static void SetOriginality(int value)
    {
        int numberAfterChange = PlayerPrefs.GetInt(Originality);
        numberAfterChange += value;
        if (numberAfterChange > 100)
        {
            numberAfterChange = 100;
        }
        if (numberAfterChange < 0)
        {
            numberAfterChange = 0;
        }
        PlayerPrefs.SetInt(Originality, numberAfterChange);
    }

    /// <summary>
    /// Raises a stat with diminishing returns. The gain shrinks by 1 in 300..599, by 2 in 600..999
    /// and by 3 in 1000..1999, is never below 1, and the total is capped by the stored
    /// "Max"+property value. Example: Coding at 650, value 3, MaxCoding 1500: the gain becomes 1
    /// and Coding becomes 651.
    /// </summary>
    public static void Set4Property(string property, int value)
    {
        int currentValue = PlayerPrefs.GetInt(property);
        int maxValue = PlayerPrefs.GetInt("Max" + property);
        if (currentValue >= Threshold1 && currentValue < Threshold2)
        {
            value -= 1;
        }
        if (currentValue >= Threshold2 && currentValue < Threshold3)
        {
            value -= 2;
        }
        if (currentValue >= Threshold3 && currentValue < FinalMaxPropertyValue)
        {
            value -= 3;
        }

        if (value < 1)
        {
            value = 1;
        }

        int valueAfterAdding = currentValue + value;
        if (valueAfterAdding > maxValue)
        {
            valueAfterAdding = maxValue;
        }

        PlayerPrefs.SetInt(property, valueAfterAdding);

    }
    /// <summary>
    /// Raises the cap under maxProperty (a full key such as MaxArt, unlike Set4Property) and clamps
    /// it to FinalMaxPropertyValue.
    /// </summary>
    public static void Set4PropertyMax(string maxProperty, int value)
    {
        int valueAfterAdding = PlayerPrefs.GetInt(maxProperty) + value;
        if (valueAfterAdding > FinalMaxPropertyValue)
        {
            valueAfterAdding = FinalMaxPropertyValue;
        }
        PlayerPrefs.SetInt(maxProperty, valueAfterAdding);
    }


    /// <summary>
    /// Removes a share of the current bugs and gives back 50 score per removed bug. The divisor is
    /// 1 + coding/300, capped at 2. Example: coding 150 gives 1.5; 10 bugs leave (int)(10/1.5) = 6,
    /// so 4 are fixed and the score rises by 200.
    /// </summary>
    public static void Debug()
    {
        int bug = PlayerPrefs.GetInt(GameBug_InDev);
        int coding = PlayerPrefs.GetInt(Coding);
        double debugAbi = 1f + coding / 300f;
        if (debugAbi >= 2)
        {
            debugAbi = 2;
        }
        // The cast truncates, so with 1 bug and any divisor below 2 the bug is kept. At the cap of
        // 2 it is removed.
        int bugLeft = (int)(bug / debugAbi);
        int bugFixed = bug - bugLeft;
        PlayerPrefs.SetInt(GameBug_InDev, bugLeft);


        int score = PlayerPrefs.GetInt(GameScore_InDev);
        int scoreAfterDebug = ScoreWithBug(score, -bugFixed);
        PlayerPrefs.SetInt(GameScore_InDev, scoreAfterDebug);

        print("编程：" + coding + "/修复bug:" + bugFixed + "/修复能力：" + debugAbi);

    }


    /// <summary>
    /// One development step. Progress rises by DevAbility, capped at GameFinalProgress. New bugs
    /// are added, and a score gain from the Art, Music and Plan stats is added minus 50 for each
    /// new bug.
    /// </summary>
    public void Dev()
    {
        int devAbi = PlayerPrefs.GetInt(DevAbility);
        int progress = PlayerPrefs.GetInt(GameProgress_InDev);
        int progressAfterDev = devAbi + progress;
        int finalProgress = PlayerPrefs.GetInt(GameFinalProgress);

        if (progressAfterDev >= finalProgress)
        {
            progressAfterDev = finalProgress;
        }

        PlayerPrefs.SetInt(GameProgress_InDev, progressAfterDev);



        int coding = PlayerPrefs.GetInt(Coding);
        // A coding of 0 is treated as 1 so the division below cannot fail. That gives the most
        // bugs: sqrt(1000) truncates to 31, plus 0 or 1.
        if (coding == 0)
        {
            coding = 1;
        }
        // Integer division, so the bug count falls as Coding grows. Example: coding 40 gives 25,
        // sqrt 5, and Random.Range(0, 2) adds 0 or 1, for 5 or 6 new bugs. Coding above 1000 gives
        // 0 plus 0 or 1.
        int newBugBeforeAdd = Threshold3 / coding;
        int addAmount = (int)Mathf.Sqrt(newBugBeforeAdd) + UnityEngine.Random.Range(0, 2);
        int newBug = PlayerPrefs.GetInt(GameBug_InDev) + addAmount;
        PlayerPrefs.SetInt(GameBug_InDev, newBug);

        string type1 = PlayerPrefs.GetString(GameType1_InDev);
        int scoreBeforeAdd = PlayerPrefs.GetInt(GameScore_InDev);
        int art = PlayerPrefs.GetInt(Art);
        int music = PlayerPrefs.GetInt(Music);
        int plan = PlayerPrefs.GetInt(Plan);
        double copyDecrease = 0.3;
        // Weighted stats, times DevAbility/4, times the plugin multiplier. Example: art, music and
        // plan at 100 give 230; DevAbility 6 makes 345; with multiplier 1 that is 345, or
        // (int)(0.3*345) = 103 for a game that is not original.
        int scoreAfterAdd = (int)((0.8 * art + 0.5 * music + 1 * plan) * ((double)devAbi / BasicDevAbility) * PlugForScore());
        if (type1 != Orign)
        {
            scoreAfterAdd = (int)(copyDecrease * scoreAfterAdd);
        }

        int newScore = scoreBeforeAdd + scoreAfterAdd;
        // The penalty for this step's new bugs is taken from the total, so a step can lower the
        // score when bugs outweigh the gain.
        newScore = ScoreWithBug(newScore, addAmount);

        PlayerPrefs.SetInt(GameScore_InDev, newScore);

    }

    /// <summary>
    /// Maps the second type to a plugin key (any unmatched type falls to SGPlug) and returns the
    /// multiplier for the stored grade C, B, A or S. A missing or other grade keeps 1.
    /// </summary>
    double PlugForScore()
    {
        string type2 = PlayerPrefs.GetString(GameType2_InDev);
        string tabKey = "";
        double plugScoreValue = 1;
        if (type2 == RPG)
        { tabKey = "RPGPlug"; }
        else if (type2 == SLG)
        { tabKey = "SLGPlug"; }
        else
        { tabKey = "SGPlug"; }

        string grade = PlayerPrefs.GetString(tabKey);
        if (grade == "C")
        {
            plugScoreValue = Plugin.CScore;
        }

        if (grade == "B")
        {
            plugScoreValue = Plugin.BScore;
        }

        if (grade == "A")
        {
            plugScoreValue = Plugin.AScore;
        }
        if (grade == "S")
        {
            plugScoreValue = Plugin.SScore;
        }
        print("插件分数倍数:" + plugScoreValue);
        return plugScoreValue;

    }

    /// <summary>
    /// Takes 50 per bug from score. A negative bug count, as Debug passes, adds score instead.
    /// </summary>
    static int ScoreWithBug(int score, int bug)
    {
        int scoreMarkOneBug = 50;
        int scoreMark = score - bug * scoreMarkOneBug;
        return scoreMark;
    }

    /// <summary>
    /// Saves the game as a new record with 0 downloads, no marketing and 0 marketing days, then
    /// hides the develop page.
    /// </summary>
    public void Publish(int price)
    {
        string GameName = PlayerPrefs.GetString(GameName_InDev);
        string Type1 = PlayerPrefs.GetString(GameType1_InDev);
        string Type2 = PlayerPrefs.GetString(GameType2_InDev);
        int Score = PlayerPrefs.GetInt(GameScore_InDev);
        Game.SetGameAllInfoValue(GameName, Type1, Type2, Score, 0, price, Game.noMarketing, 0);

        DevBG.SetActive(false);
        // This also deletes DevProgressPage, which then reads as 0, so the next OnEnable opens on
        // the start page.
        DeleteAllDevValue();

    }

    public static void DeleteAllDevValue()
    {
        PlayerPrefs.DeleteKey(GameName_InDev);
        PlayerPrefs.DeleteKey(GameType1_InDev);
        PlayerPrefs.DeleteKey(GameType2_InDev);
        PlayerPrefs.DeleteKey(GameProgress_InDev);
        PlayerPrefs.DeleteKey(GameFinalProgress);
        PlayerPrefs.DeleteKey(GameScore_InDev);
        PlayerPrefs.DeleteKey(DevProgressPage);
        PlayerPrefs.DeleteKey(GameBug_InDev);
    }

    void ShowText()
    {
        GameTypeTextInDev.text = PlayerPrefs.GetString(GameType1_InDev) + "/" + PlayerPrefs.GetString(GameType2_InDev);

        int Bug = PlayerPrefs.GetInt(GameBug_InDev);
        GameBugTextInDev.text = Bug.ToString();

        int Score = PlayerPrefs.GetInt(GameScore_InDev);
        GameScoreTextInDev.text = Score.ToString();

        GameProgressTextInDev.text = PlayerPrefs.GetInt(GameProgress_InDev).ToString() + "/" + PlayerPrefs.GetInt(GameFinalProgress).ToString();

    }

    /// <summary>
    /// The debug button shows only while bugs are above 0. Publish and develop are exclusive:
    /// publish shows once progress reaches GameFinalProgress.
    /// </summary>
    void ShowBtns()
    {
        if (PlayerPrefs.GetInt(GameBug_InDev) <= 0)
        {
            DeBugBtn.SetActive(false);
        }
        else { DeBugBtn.SetActive(true); }

        int finalProgress = PlayerPrefs.GetInt(GameFinalProgress);
        if (PlayerPrefs.GetInt(GameProgress_InDev) >= finalProgress)
        {
            PublishBtn.SetActive(true);
            DevBtn.SetActive(false);
        }
        else
        {
            PublishBtn.SetActive(false);
            DevBtn.SetActive(true);
        }

    }

    /// <summary>
    /// Restores the wizard page saved in DevProgressPage by showing one panel. Pages 0 to 4 map to
    /// start, name, origin type, genre and develop; any other value leaves the panels as they are.
    /// </summary>
    void OnEnable()
    {
        int page = PlayerPrefs.GetInt(DevProgressPage);
        if (page == 0)
        {
            AddANewGameBG.SetActive(true);
            AddNewGameNameBG.SetActive(false);
            AddNewGameType1BG.SetActive(false);
            AddNewGameType2BG.SetActive(false);
            DevBG.SetActive(false);
        }
        else if (page == 1)
        {
            AddANewGameBG.SetActive(false);
            AddNewGameNameBG.SetActive(true);
            AddNewGameType1BG.SetActive(false);
            AddNewGameType2BG.SetActive(false);
            DevBG.SetActive(false);
        }
        else if (page == 2)
        {
            AddANewGameBG.SetActive(false);
            AddNewGameNameBG.SetActive(false);
            AddNewGameType1BG.SetActive(true);
            AddNewGameType2BG.SetActive(false);
            DevBG.SetActive(false);
        }
        else if (page == 3)
        {
            AddANewGameBG.SetActive(false);
            AddNewGameNameBG.SetActive(false);
            AddNewGameType1BG.SetActive(false);
            AddNewGameType2BG.SetActive(true);
            DevBG.SetActive(false);
        }
        else if (page == 4)
        {
            AddANewGameBG.SetActive(false);
            AddNewGameNameBG.SetActive(false);
            AddNewGameType1BG.SetActive(false);
            AddNewGameType2BG.SetActive(false);
            DevBG.SetActive(true);
        }
    }

    public void AddANewGameBtn()
    {
        PlayerPrefs.SetInt(DevProgressPage, 1);
        AddANewGameBG.SetActive(false);
        AddNewGameNameBG.SetActive(true);
    }

    /// <summary>
    /// Accepts the typed name only if it is non-empty and unused by any stored game, then moves to
    /// page 2.
    /// </summary>
    public void AddNewGameNameBtn()
    {
        string tempName = GameNameInputField.text;
        // Game.JudgeIfHaveName scans every stored record, so the duplicate check covers all
        // published games.
        if (tempName == "" || tempName == null || Game.JudgeIfHaveName(tempName))
        {
            CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "游戏名不能为空，不能与已创建的重复");
        }
        else
        {
            PlayerPrefs.SetString(GameName_InDev, tempName);
            AddNewGameNameBG.SetActive(false);
            AddNewGameType1BG.SetActive(true);
            PlayerPrefs.SetInt(DevProgressPage, 2);
        }
    }

    /// <summary>
    /// An original game needs Originality of at least 100, and choosing it spends the full 100.
    /// </summary>
    public void AddNewGameType1_OBtn()
    {
        int orig = PlayerPrefs.GetInt(Originality);
        if (orig < 100)
        {
            CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "你的灵感还没到100%！");
        }
        else
        {
            Develop.SetOriginality(-100);
            PlayerPrefs.SetString(GameType1_InDev, Orign);
            PlayerPrefs.SetInt(DevProgressPage, 3);
            AddNewGameType1BG.SetActive(false);
            AddNewGameType2BG.SetActive(true);

        }


    }

    public void AddNewGameType1_CBtn()
    {
        PlayerPrefs.SetString(GameType1_InDev, Copy);
        PlayerPrefs.SetInt(DevProgressPage, 3);
        AddNewGameType1BG.SetActive(false);
        AddNewGameType2BG.SetActive(true);

    }

    /// <summary>
    /// The origin type is already stored on page 3, so SetNeedProgress can choose between the
    /// original and copy keys.
    /// </summary>
    public void AddNewGameType2_RPGBtn()
    {
        PlayerPrefs.SetString(GameType2_InDev, RPG);
        PlayerPrefs.SetInt(DevProgressPage, 4);

        SetNeedProgress(RPGTime_O, RPGTime_C);

        AddNewGameType2BG.SetActive(false);
        DevBG.SetActive(true);

    }

    public void AddNewGameType2_SLGBtn()
    {
        PlayerPrefs.SetString(GameType2_InDev, SLG);
        PlayerPrefs.SetInt(DevProgressPage, 4);
        SetNeedProgress(SLGTime_O, SLGTime_C);
        AddNewGameType2BG.SetActive(false);
        DevBG.SetActive(true);

    }

    public void AddNewGameType2_SGBtn()
    {
        PlayerPrefs.SetString(GameType2_InDev, SmallGame);
        PlayerPrefs.SetInt(DevProgressPage, 4);
        SetNeedProgress(SGTime_O, SGTime_C);
        AddNewGameType2BG.SetActive(false);
        DevBG.SetActive(true);

    }

    /// <summary>
    /// Copies the target for the chosen genre into GameFinalProgress, taking the original or copy
    /// key depending on the stored first type.
    /// </summary>
    void SetNeedProgress(string progress_O, string progress_C)
    {

        int progress_Original = PlayerPrefs.GetInt(progress_O);
        int progress_Copy = PlayerPrefs.GetInt(progress_C);
        if (PlayerPrefs.GetString(GameType1_InDev) == Orign)
        {
            PlayerPrefs.SetInt(GameFinalProgress, progress_Original);
        }
        else
        {
            PlayerPrefs.SetInt(GameFinalProgress, progress_Copy);
        }
    }



    /// <summary>
    /// Stores a genre's basic time minus the stored plugin time. Example: basic 280 and plugin time
    /// 30 store 250 under the given time key, which SetNeedProgress reads for later games.
    /// </summary>
    public static void SetGameTime(string gameTimeKey, string plugTimeKey, int gameBasicTime)
    {
        int PlugTime = PlayerPrefs.GetInt(plugTimeKey);
        PlayerPrefs.SetInt(gameTimeKey, gameBasicTime - PlugTime);

    }



}
