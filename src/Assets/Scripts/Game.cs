/*
 * Stores published games in PlayerPrefs and builds their UI rows, rankings and download numbers.
 * Each game is one string under GameInfo plus a 1-based index up to GameAmount, with eight
 * '/'-separated fields: name, type1, type2, score, downloads, price, marketing flag and remaining
 * marketing days. Indices whose key is absent are skipped. Ten built-in games are kept separately
 * under BuildInGame1..10 as name/downloads, and DefaltRankList99 merges them with generated
 * entries and the stored games to rank every game by downloads. The static helpers edit a record
 * by splitting it, replacing fields and joining it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Game : MonoBehaviour
{
    public const string GameInfo = "GameInfo";
    public const string GameSeason = "GameSeason";
    public const string GameAmount = "GameAmount";
    /// <summary>
    /// Values of the marketing field (index 6). inMarketing is also used as the download multiplier
    /// in DownloadRelation.
    /// </summary>
    public static int noMarketing = 1;
    public static int inMarketing = 2;
    public static int MarketTime = 7;
    /// <summary>
    /// Download multiplier applied when a game's second type equals the stored GameSeason.
    /// </summary>
    public static int GameSeasonAddtion = 2;

    /// <summary>
    /// Names of the ten built-in games, seeded by InitialBuildInGame. Position i is stored under
    /// BuildInGame(i+1).
    /// </summary>
    public static string[] BuildInGame = { "属性与生活", "属性与生活2", "败者荣耀", "绝地吃鸡", "蹦坏", "没气骑士", "他的世界", "日食之日", "村庄战争", "第一人格" };
    public GameObject GameInfoPrefeb;
    public GameObject GameInfoForMarketingPrefeb;
    public GameObject GameInfoForSoldPrefeb;
    public Text GameCountText;
    /// <summary>
    /// Chooses the layout in ShowAllGameInfo: true sizes the list as a horizontal row, false as a
    /// vertical column.
    /// </summary>
    public bool IfSetX;


    /// <summary>
    /// Each prefab that is assigned rebuilds the list, so a list set up with one prefab shows one
    /// row per game.
    /// </summary>
    void OnEnable()
    {
        if (GameInfoPrefeb != null)
        {
            ShowAllGameInfo(GameInfoPrefeb);
        }

        if (GameInfoForMarketingPrefeb != null)
        {
            ShowAllGameInfo(GameInfoForMarketingPrefeb);
        }

        if (GameInfoForSoldPrefeb != null)
        {
            ShowAllGameInfo(GameInfoForSoldPrefeb);
        }

    }



    /// <summary>
    /// Rebuilds this transform's children with one prefab instance per stored game. It fills name,
    /// type, score, downloads, price and rank, hands the record key to any row component that needs
    /// it, and then resizes the container.
    /// </summary>
    void ShowAllGameInfo(GameObject Prefeb)
    {
        int actualGameCount = 0;
        List<int> downloadsNumlist = DefaltRankList99();
        for (int j = 0; j < transform.childCount; j++)
        {
            Destroy(transform.GetChild(j).gameObject);
        }
        int game_Amount = PlayerPrefs.GetInt(GameAmount);
        string tempKey = "";
        string[] tempgameInfo = new string[0];
        for (int gameIndex_Sold = 1; gameIndex_Sold <= game_Amount; gameIndex_Sold++)
        {
            tempKey = GameInfo + gameIndex_Sold;
            // Indices up to GameAmount can be missing, so actualGameCount counts only existing
            // records for the count text and sizing.
            if (PlayerPrefs.HasKey(tempKey))
            {
                actualGameCount++;

                tempgameInfo = PlayerPrefs.GetString(tempKey).Split('/');
                string tempName = tempgameInfo[0];
                string tempType1 = tempgameInfo[1];
                string tempType2 = tempgameInfo[2];
                int tempScore = int.Parse(tempgameInfo[3]);
                int tempDownload = int.Parse(tempgameInfo[4]);
                int tempPrice = 0;
                // If the price field does not parse, the row shows 0 and the stored field is
                // rewritten to "0", so the next read succeeds.
                try
                {
                    tempPrice = int.Parse(tempgameInfo[5]);

                }
                catch
                {
                    SetGameOneInfoValue(tempKey, 5, "0");
                }
                int tempMarketDay = int.Parse(tempgameInfo[6]);
                int tempRestMarketDay = int.Parse(tempgameInfo[7]);

                // The ranking list is sorted in descending order and includes this game's own
                // downloads. IndexOf returns the first equal value, so tied games share the better
                // rank.
                int Rank = downloadsNumlist.IndexOf(tempDownload);
                Rank++;

                Transform oneGameInfo_Transform = Instantiate(Prefeb, transform).transform;

                // Row components are optional: each is set only when the prefab has it.
                if (oneGameInfo_Transform.GetComponent<GameInfo>() != null)
                {
                    oneGameInfo_Transform.GetComponent<GameInfo>().key = tempKey;
                }

                if (oneGameInfo_Transform.GetComponent<GameInfoForSold>() != null)
                {
                    oneGameInfo_Transform.GetComponent<GameInfoForSold>().key = tempKey;
                    oneGameInfo_Transform.GetComponent<GameInfoForSold>().Score = tempScore;
                }

                oneGameInfo_Transform.GetChild(0).Find("NameGo").Find("Name").GetComponent<Text>().text = tempName;
                oneGameInfo_Transform.GetChild(0).Find("TypeGo").Find("Type").GetComponent<Text>().text = tempType1 + "/" + tempType2;
                oneGameInfo_Transform.GetChild(0).Find("ScoreGo").Find("Score").GetComponent<Text>().text = tempScore.ToString();
                oneGameInfo_Transform.GetChild(0).Find("DownloadGo").Find("DownloadNum").GetComponent<Text>().text = tempDownload.ToString();
                oneGameInfo_Transform.GetChild(0).Find("PriceGo").Find("Price").GetComponent<Text>().text = tempPrice.ToString();

                string rankText = "";
                rankText = Rank.ToString();
                // The ranking list has 99 entries before the stored games are added, so ranks past
                // 99 are shown as 99+.
                if (Rank > 99)
                {
                    rankText = "99+";
                }

                oneGameInfo_Transform.GetChild(2).Find("RankText").GetComponent<Text>().text = rankText;

                // Child 1 is the marketing overlay. It is shown with the remaining days only while
                // the marketing field equals inMarketing.
                if (tempMarketDay == inMarketing)
                {
                    if (GameInfoForMarketingPrefeb != null)
                    {
                        oneGameInfo_Transform.GetComponent<GameInfoForMarktingBtn>().ifMarketing = true;
                    }
                    oneGameInfo_Transform.GetChild(1).gameObject.SetActive(true);
                    oneGameInfo_Transform.GetChild(1).Find("RestDayText").GetComponent<Text>().text = tempRestMarketDay.ToString();
                }
                else
                {
                    if (GameInfoForMarketingPrefeb != null)
                    {
                        oneGameInfo_Transform.GetComponent<GameInfoForMarktingBtn>().ifMarketing = false;

                    }
                    oneGameInfo_Transform.GetChild(1).gameObject.SetActive(false);

                }
                if (GameInfoForMarketingPrefeb != null)
                {
                    oneGameInfo_Transform.GetComponent<GameInfoForMarktingBtn>().GameinfoKey = tempKey;
                }



            }
        }
        if (GameCountText != null)
        {
            GameCountText.text = "(" + actualGameCount + ")";
        }
        // Each row takes 220 units, and the anchored position is half the size. Example: 3 games
        // in a row give a width of 660 at x = 330; in a column they give a height of 660 at y =
        // -330.
        if (IfSetX)
        {
            GetComponent<RectTransform>().anchoredPosition = new Vector2(110 * actualGameCount, 0);
            GetComponent<RectTransform>().sizeDelta = new Vector2(220 * actualGameCount, 230);
        }
        else
        {
            GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -110 * actualGameCount);
            GetComponent<RectTransform>().sizeDelta = new Vector2(293, 220 * actualGameCount);
        }

    }

    /// <summary>
    /// Increments GameAmount before writing, so the first game gets index 1 and each new game takes
    /// the next free index.
    /// </summary>
    public static void SetGameAllInfoValue(string name, string type1, string type2, int score, int downloadAmount, int price, int marketing, int marketingDay)
    {
        int sold_Num = PlayerPrefs.GetInt(GameAmount);
        sold_Num++;
        PlayerPrefs.SetInt(GameAmount, sold_Num);
        string key = GameInfo + sold_Num;
        PlayerPrefs.SetString(key, name + "/" + type1 + "/" + type2 + "/" + score + "/" + downloadAmount + "/" + price + "/" + marketing + "/" + marketingDay);
    }

    /// <summary>
    /// Replaces field index of the record under key and writes it back. An empty price (index 5)
    /// becomes "0" so that ShowAllGameInfo can parse it.
    /// </summary>
    public static void SetGameOneInfoValue(string key, int index, string newValue)
    {
        if (index == 5 && newValue == "")
        {
            newValue = "0";
        }
        string[] oldInfo = PlayerPrefs.GetString(key).Split('/');
        string newInfo = "";
        for (int i = 0; i < oldInfo.Length; i++)
        {
            if (index == i)
            {
                oldInfo[i] = newValue;
            }
            newInfo += oldInfo[i];
            if (i != oldInfo.Length - 1)
            {
                newInfo += "/";
            }
        }
        PlayerPrefs.SetString(key, newInfo);
    }

    /// <summary>
    /// Linear scan that returns true at the first existing record whose name field exactly equals
    /// name.
    /// </summary>
    public static bool JudgeIfHaveName(string name)
    {
        int GameAmount_ = PlayerPrefs.GetInt(Game.GameAmount);
        string key_ = "";
        string[] gameInfo_ = new string[0];
        bool hasName = false;
        for (int gameIndex_ = 1; gameIndex_ <= GameAmount_; gameIndex_++)
        {
            key_ = GameInfo + gameIndex_;
            if (PlayerPrefs.HasKey(key_))
            {
                gameInfo_ = PlayerPrefs.GetString(key_).Split('/');
                if (gameInfo_[0] == name)
                {
                    hasName = true;
                    break;
                }
            }
        }

        return hasName;
    }


    /// <summary>
    /// Counts down one marketing day for each game being marketed. When a count reaches 0, the
    /// game's flag returns to noMarketing and its days field is left at 0.
    /// </summary>
    public static void DecreaseMarketingDay()
    {
        int GameAmount_ = PlayerPrefs.GetInt(Game.GameAmount);
        string key_ = "";
        string[] gameInfo_ = new string[0];
        string gameinfotemp = "";
        for (int gameIndex_ = 1; gameIndex_ <= GameAmount_; gameIndex_++)
        {
            key_ = GameInfo + gameIndex_;
            if (PlayerPrefs.HasKey(key_))
            {
                gameInfo_ = PlayerPrefs.GetString(key_).Split('/');
                if (int.Parse(gameInfo_[6]) == inMarketing)
                {
                    print(PlayerPrefs.GetString(key_));
                    int restDay = int.Parse(gameInfo_[7]);
                    restDay--;
                    if (restDay == 0)
                    {
                        gameInfo_[6] = noMarketing.ToString();
                    }
                    gameInfo_[7] = restDay.ToString();

                    for (int i = 0; i < gameInfo_.Length; i++)
                    {
                        gameinfotemp += gameInfo_[i];
                        if (i != gameInfo_.Length - 1)
                        {
                            gameinfotemp += "/";
                        }
                    }
                    PlayerPrefs.SetString(key_, gameinfotemp);
                    // The buffer is cleared after each write so the next record is not joined onto
                    // this one.
                    gameinfotemp = "";
                    print(PlayerPrefs.GetString(key_));

                }
            }
        }
    }


    /// <summary>
    /// Simulates downloads over a number of hours. Each hour runs sqrt(score/12000)+1 random trials
    /// (the square root is truncated), and each trial succeeds with a probability that falls as
    /// price grows. A random 0..successes is added per hour. The total is doubled when type2
    /// matches the season and doubled again while marketing.
    /// </summary>
    public static int DownloadRelation(int market, int score, int hours, string type2, int price)
    {
        int gameSeasonTemp = 1;
        int oneDayNum = 0;
        int oneDayReal = 0;

        if (PlayerPrefs.GetString(GameSeason) == type2)
        {
            gameSeasonTemp = gameSeasonTemp * GameSeasonAddtion;
        }
        if (market == inMarketing)
        {
            gameSeasonTemp = gameSeasonTemp * inMarketing;
        }
        // A score of 0 or below is treated as 1, which keeps a small nonzero chance and avoids a
        // negative probability.
        if (score <= 0)
        {
            score = 1;
        }

        float prob1 = 1.08f;
        float prob2 = 1.2f;
        // Prices up to score/1000 decay by 1.08 per unit. Above that, each extra unit decays by
        // 1.2, on top of 1.08 raised to basicPrice+1.
        int basicPrice = score / 1000;
        for (int hourForCalculate = 1; hourForCalculate <= hours; hourForCalculate++)
        {
            // Example: score 48000 gives sqrt(4) = 2, so 3 trials an hour. At price 0 each trial's
            // chance is 4, so all 3 succeed and the hour adds 0 to 3.
            int probNum = score / 12000;
            probNum = (int)Mathf.Sqrt(probNum);

            for (int n = 0; n <= probNum; n++)
            {
                if (price <= basicPrice)
                {
                    if (UnityEngine.Random.value <= score / (12000f * Mathf.Pow(prob1, price)))
                    {
                        oneDayNum++;
                    }
                }
                else
                {
                    if (UnityEngine.Random.value <= score / (12000f * (Mathf.Pow(prob2, (price - basicPrice)) * Mathf.Pow(prob1, (basicPrice + 1)))))
                    {
                        oneDayNum++;
                    }
                }

            }
            // Random.Range with int arguments excludes the maximum, so the +1 makes oneDayNum
            // itself possible.
            oneDayReal += UnityEngine.Random.Range(0, oneDayNum + 1);

            oneDayNum = 0;

        }
        oneDayReal = oneDayReal * gameSeasonTemp;
        return oneDayReal;
    }

    /// <summary>
    /// Fans are a random number from download*score/(score+20000), truncated, up to download
    /// inclusive. Example: 100 downloads at score 20000 give 50 to 100.
    /// </summary>
    public static int GetFans(int download, int score)
    {
        return UnityEngine.Random.Range((int)(download * ((float)score / (score + 20000))), download + 1);
    }


    /// <summary>
    /// Each branch draws a new random value, so the first genre is picked about 60% of the time,
    /// the second about 24% and the third about 16%.
    /// </summary>
    public static void SetGameSeason()
    {
        if (UnityEngine.Random.value <= 0.6f)
        {
            PlayerPrefs.SetString(GameSeason, "角色扮演");
        }
        else if (UnityEngine.Random.value <= 0.6f)
        {
            PlayerPrefs.SetString(GameSeason, "模拟策略");
        }
        else
        {
            PlayerPrefs.SetString(GameSeason, "益智休闲");
        }
    }

    /// <summary>
    /// Seeds only the missing built-in entries, with downloads 8000-250*index, e.g. 7750 for index
    /// 1 and 5500 for index 10.
    /// </summary>
    public static void InitialBuildInGame()
    {
        for (int index = 1; index <= 10; index++)
        {
            string key = "BuildInGame" + index;
            if (!PlayerPrefs.HasKey(key))
            {
                string date = BuildInGame[index - 1] + "/" + (8000 - 250 * index);
                PlayerPrefs.SetString(key, date);
            }

        }
    }

    /// <summary>
    /// Adds (15-index) downloads per hour: 14 for the first built-in game down to 5 for the tenth.
    /// It reads field 1, so the entries must already be seeded by InitialBuildInGame.
    /// </summary>
    public static void IncreaseDownloadForInitialBuildInGame(int hours)
    {
        for (int index = 1; index <= 10; index++)
        {
            string key = "BuildInGame" + index;
            string[] oldInfo = PlayerPrefs.GetString(key).Split('/');
            int downNum = (15 - index) * hours + int.Parse(oldInfo[1]);
            oldInfo[1] = downNum.ToString();
            string newInfo = oldInfo[0] + "/" + oldInfo[1];
            PlayerPrefs.SetString(key, newInfo);

        }
    }

    /// <summary>
    /// Builds the descending download list used for ranks: the ten built-in games, 89 generated
    /// entries that grow with the current day, and every stored game.
    /// </summary>
    List<int> DefaltRankList99()
    {
        List<int> downloadList = new List<int>();
        for (int biN = 1; biN <= 10; biN++)
        {
            string[] tempInfo = PlayerPrefs.GetString("BuildInGame" + biN).Split('/');
            downloadList.Add(int.Parse(tempInfo[1]));
        }
        int day = DayTimeWeek.GetDay();
        for (int i = 1; i <= 89; i++)
        {
            // Example at day 0: entry 1 is 4960 and entry 89 is 1440. Each day adds (100-i), so
            // higher entries grow faster.
            int defaltDownload = 5000 - 40 * i + (100 - i) * day;
            downloadList.Add(defaltDownload);
        }

        int game_Amount = PlayerPrefs.GetInt(GameAmount);
        string tempKey = "";
        string[] tempgameInfo = new string[0];
        for (int gameIndex_Sold = 1; gameIndex_Sold <= game_Amount; gameIndex_Sold++)
        {
            tempKey = GameInfo + gameIndex_Sold;
            if (PlayerPrefs.HasKey(tempKey))
            {
                tempgameInfo = PlayerPrefs.GetString(tempKey).Split('/');
                downloadList.Add(int.Parse(tempgameInfo[4]));

            }
        }

        // Sorting ascending and then reversing gives descending order, so index 0 is the most
        // downloaded.
        downloadList.Sort();
        downloadList.Reverse();
        return downloadList;
    }





}
