using System;
using System.Linq;
using Together;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class HomeWorkTests
{
    static void Enter(Action setup = null, int newPlayerDone = 1)
    {
        ChatImage.chatImageArr.Clear();
        Play.Start(Home.BadHome, () => { PlayerPrefs.SetInt(NewPlayer.IfNewPlayer, newPlayerDone); setup?.Invoke(); });
    }

    static string Text(string name) { return Play.Find(name).GetComponent<Text>().text; }
    static string Last(string name) { return Engine.Objects.Last(g => g.name == name && g.activeInHierarchy).GetComponent<Text>().text; }
    static void PassTime(int hours) { Play.Find("DayTimeWeek").GetComponent<DayTimeWeek>().SetTime(hours, 0); }

    static void Choose(string opener, string choice)
    {
        PlayerPrefs.SetInt("Action", 100);
        Play.Run("click " + opener + " ShowVerticalLayOutFuc");
        Play.Run("click " + choice + " " + choice);
    }

    // A save with a game in development on the dev page (as Develop.Start had set the type times).
    static void InDevelopment(string type1, int progress)
    {
        PlayerPrefs.SetInt("RPGTime_O", 280);
        PlayerPrefs.SetInt("RPGTime_C", 160);
        PlayerPrefs.SetString("GameName_InDev", "新作");
        PlayerPrefs.SetString("GameType1_InDev", type1);
        PlayerPrefs.SetString("GameType2_InDev", "角色扮演");
        PlayerPrefs.SetInt("DevProgressPage", 4);
        PlayerPrefs.SetInt("GameProgress_InDev", progress);
    }

    [Fact]
    public void ACopiedGameIsNamedTypedDevelopedAndPublished()
    {
        Enter(() => { PlayerPrefs.SetInt("Coding", 500); PlayerPrefs.SetInt("ComputerModel", 3); });
        Play.Run("open Develop");
        Play.Run("click Develop AddANewGameBtn");
        Play.Run("type GameNameInputField 我的/游戏");
        Play.Run("click Develop AddNewGameNameBtn");
        Play.Run("click Develop AddNewGameType1_OBtn");
        Assert.Equal("你的灵感还没到100%！", Last("CautionText"));
        Play.Run("click Develop AddNewGameType1_CBtn");
        Assert.Equal("40", Text("SGTimeText"));
        Play.Run("click Develop AddNewGameType2_SGBtn");
        Assert.Equal("我的游戏", Text("GameNameInTitle"));
        for (int i = 0; i < 5; i++) Choose("DevBtn", "DevelopBtn");
        Assert.Equal("40/40", Text("GameProgressText"));
        Assert.Null(Play.Find("DevBtn"));
        int score = PlayerPrefs.GetInt("GameScore_InDev");
        PlayerPrefs.SetInt("Action", 100);
        Play.Run("click PublishBtn ShowVerticalLayOutFuc");
        Play.Run("type PublishPrice 3");
        Play.Run("click PublishGame PublishGame");
        Assert.Null(Play.Find("DevBG"));
        Assert.Matches("^我的游戏/抄袭/益智休闲/" + score + @"/\d+/3/1/0$", PlayerPrefs.GetString("GameInfo1"));
        Assert.False(PlayerPrefs.HasKey("GameName_InDev"));
        Play.Run("close Develop");
        Play.Run("open Develop");
        Assert.NotNull(Play.Find("AddANewGameBG"));
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData("", false)]
    [InlineData("旧游戏", false)]
    [InlineData("新游戏", true)]
    public void ARefusedNameKeepsTheNamePageWhenTheComputerIsOpenedAgain(string name, bool accepted)
    {
        Enter(() =>
        {
            PlayerPrefs.SetInt("GameAmount", 2);
            PlayerPrefs.SetString("GameInfo2", "旧游戏/原创/角色扮演/100/0/0/1/0");
        });
        Play.Run("open Develop");
        Play.Run("click Develop AddANewGameBtn");
        Play.Run("type GameNameInputField " + name);
        Play.Run("click Develop AddNewGameNameBtn");
        Play.Run("close Develop");
        Play.Run("open Develop");
        Assert.Equal(!accepted, Play.Find("AddNewGameNameBG") != null);
        Assert.Equal(accepted, Play.Find("AddNewGameType1BG") != null);
        Assert.Equal(accepted ? name : "", PlayerPrefs.GetString("GameName_InDev"));
        if (!accepted) Assert.Equal("游戏名不能为空，不能与已创建的重复", Last("CautionText"));
        Assert.Empty(Engine.Errors);
    }

    // Score per dev: (0.8 art + 0.5 music + plan) × ability/4 × plugin, × 0.3 for a copy, less 50 a new bug.
    [Theory]
    [InlineData("原创", "", 0, 6, 345)]
    [InlineData("抄袭", "", 0, 6, 103)]
    [InlineData("原创", "S", 0, 6, 793)]
    [InlineData("原创", "", 278, 2, 345)]
    public void DevelopingAddsAbilityToProgressAndBugsAndScore(string type1, string plugin, int progress, int added, int score)
    {
        Enter(() =>
        {
            InDevelopment(type1, progress);
            PlayerPrefs.SetString("RPGPlug", plugin);
            foreach (var skill in new[] { "Art", "Music", "Plan" }) PlayerPrefs.SetInt(skill, 100);
            PlayerPrefs.SetInt("Coding", 1000);
        });
        Play.Run("open Develop");
        Choose("DevBtn", "DevelopBtn");
        int bugs = PlayerPrefs.GetInt("GameBug_InDev");
        Assert.InRange(bugs, 1, 2);
        Assert.Equal(progress + added, PlayerPrefs.GetInt("GameProgress_InDev"));
        Assert.Equal(score - 50 * bugs, PlayerPrefs.GetInt("GameScore_InDev"));
        Assert.Equal((score - 50 * bugs).ToString(), Text("GameScoreText"));
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData(0, 0)]
    [InlineData(150, 4)]
    [InlineData(900, 5)]
    public void DebuggingFixesMoreBugsWithCodingAndWinsBackTheirScore(int coding, int fixedBugs)
    {
        Enter(() =>
        {
            InDevelopment("原创", 10);
            PlayerPrefs.SetInt("GameBug_InDev", 10);
            PlayerPrefs.SetInt("GameScore_InDev", 1000);
            PlayerPrefs.SetInt("Coding", coding);
        });
        Play.Run("open Develop");
        Choose("DeBugBtn", "DebugBtn");
        Assert.Equal(10 - fixedBugs, PlayerPrefs.GetInt("GameBug_InDev"));
        Assert.Equal(1000 + 50 * fixedBugs, PlayerPrefs.GetInt("GameScore_InDev"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PublishingAddsARecordAfterTheLastOneAndTheListSkipsSoldGames()
    {
        Enter(() =>
        {
            InDevelopment("抄袭", 160);
            PlayerPrefs.SetInt("GameScore_InDev", 900);
            PlayerPrefs.SetInt("GameAmount", 2);
            PlayerPrefs.SetString("GameInfo2", "旧游戏/原创/角色扮演/100/0/0/1/0");
        });
        Play.Run("open Develop");
        Choose("PublishBtn", "PublishGame");
        Assert.Equal(3, PlayerPrefs.GetInt("GameAmount"));
        Assert.Matches(@"^新作/抄袭/角色扮演/900/\d+/0/1/0$", PlayerPrefs.GetString("GameInfo3"));
        Play.Run("open MyGames");
        Assert.Equal("(2)", Text("GameCountText"));
        Assert.Equal(new[] { "旧游戏", "新作" }, Engine.Objects.Where(g => g.name == "Name" && g.activeInHierarchy).Select(g => g.GetComponent<Text>().text));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ACoderFindsAPluginThatShortensItsTypesDevelopTime()
    {
        Enter(() => PlayerPrefs.SetInt("Coding", 1500));
        Play.Run("click PluginBtn ShowVerticalLayOutFuc");
        Play.Run("click FindPluginBtn FindPluginBtn");
        string type = new[] { "RPG", "SLG", "SG" }.Single(t => PlayerPrefs.HasKey(t + "Plug"));
        string level = PlayerPrefs.GetString(type + "Plug");
        Assert.Contains(level, new[] { "A", "B" });
        Assert.StartsWith("找到了" + level + "级", Last("ChatText"));
        Assert.InRange(PlayerPrefs.GetInt(type + "Time_O"), 1, type == "RPG" ? 279 : type == "SLG" ? 174 : 69);
        Play.Run("open PluginPage");
        Assert.Equal(level, Text(type + "Plug/Level"));
        Assert.Equal("", Text((type == "SG" ? "RPG" : "SG") + "Plug/Level"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void APublishedGameSellsHourlyIsWithdrawnRankedAndMarketedByAwei()
    {
        Enter(() =>
        {
            PlayerPrefs.SetInt("Money", 100);
            PlayerPrefs.SetInt("阿伟", 100);
            PlayerPrefs.SetInt("GameAmount", 1);
            PlayerPrefs.SetString("GameInfo1", "爆款/原创/角色扮演/60000/90000/2/1/0");
        });
        Play.Run("open MyGames");
        Assert.Equal("爆款", Text("GameRow/Info/NameGo/Name"));
        Assert.Equal("1", Text("GameRow/RankGo/RankText"));
        PassTime(10);
        int sold = PlayerPrefs.GetInt("AllDownLoad");
        Assert.InRange(sold, 1, 60);
        Assert.Equal("爆款/原创/角色扮演/60000/" + (90000 + sold) + "/2/1/0", PlayerPrefs.GetString("GameInfo1"));
        Assert.InRange(PlayerPrefs.GetInt("Fans"), sold * 3 / 4, sold);
        Play.Run("open GamePlatForm");
        Assert.Equal((2 * sold).ToString(), Text("MyBalanceText"));
        Play.Run("click GamePlatForm WithDraw");
        Assert.Equal(100 + 2 * sold, MoneyProperty.GetMoney());
        Assert.Equal("0", Text("MyBalanceText"));
        Play.Run("click GamePlatForm GotoRank");
        Assert.Equal(10, Play.Find("RankPage").transform.childCount);
        Assert.Equal("爆款", Text("Top10Row/GameName"));
        Assert.True(Play.Find("Top10Row").GetComponent<Outline>().enabled);

        Play.Run("click MarketBtn ShowVerticalLayOutFuc");
        Play.Run("click MarketRow ConfirmMarket");
        Assert.Equal("爆款/原创/角色扮演/60000/" + (90000 + sold) + "/2/2/7", PlayerPrefs.GetString("GameInfo1"));
        Play.Wait(1);
        Play.Run("click MarketBtn ShowVerticalLayOutFuc");
        Assert.Equal("阿伟今天宣传累了，明天再来吧。", Text("CantMarketText"));
        Assert.Null(Play.Find("MarketGames"));
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData("", "0")]
    [InlineData("15", "15")]
    public void ANewPriceIsWrittenIntoTheGamesRecord(string typed, string saved)
    {
        Enter(() =>
        {
            PlayerPrefs.SetInt("GameAmount", 1);
            PlayerPrefs.SetString("GameInfo1", "游戏/原创/角色扮演/100/20/5/1/0");
        });
        Play.Run("open MyGames");
        Play.Run("open ConfirmPriceBg");
        Play.Run("type PriceInput " + typed);
        Play.Run("click GameRow ChangePrice");
        Assert.Equal("游戏/原创/角色扮演/100/20/" + saved + "/1/0", PlayerPrefs.GetString("GameInfo1"));
        Assert.Equal(saved, Text("PriceGo/Price"));
        Assert.Null(Play.Find("ConfirmPriceBg"));
    }

    [Fact]
    public void TheSecondOfTwoListedGamesIsPricedAndSoldByItsOwnRow()
    {
        Enter(() =>
        {
            PlayerPrefs.SetInt("Money", 1000);
            PlayerPrefs.SetInt("GameAmount", 2);
            PlayerPrefs.SetString("GameInfo1", "一号/原创/角色扮演/5000/0/0/1/0");
            PlayerPrefs.SetString("GameInfo2", "二号/原创/角色扮演/5000/0/0/1/0");
        });
        Play.Run("open MyGames");
        Play.Run("open GameRow:2/ConfirmPriceBg");
        Play.Run("type GameRow:2/ConfirmPriceBg/PriceInput 15");
        Play.Run("click GameRow:2 ChangePrice");
        Assert.Equal("一号/原创/角色扮演/5000/0/0/1/0", PlayerPrefs.GetString("GameInfo1"));
        Assert.Equal("二号/原创/角色扮演/5000/0/15/1/0", PlayerPrefs.GetString("GameInfo2"));
        Play.Run("click PublisherBtn ShowVerticalLayOutFuc");
        Play.Run("type SoldRow:2");
        Play.Run("click SoldRow:2 Sold");
        Assert.True(PlayerPrefs.HasKey("GameInfo2"));
        Play.Run("type SoldRow:2 300");
        Play.Run("click SoldRow:2 Sold");
        Assert.False(PlayerPrefs.HasKey("GameInfo2"));
        Play.Wait(1);
        Play.Run("close MyGames");
        Play.Run("open MyGames");
        Assert.Equal(new[] { "一号" }, Engine.Objects.Where(g => g.name == "Name" && g.activeInHierarchy).Select(g => g.GetComponent<Text>().text));
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData("2/7", "2/6")]
    [InlineData("2/1", "1/0")]
    [InlineData("1/0", "1/0")]
    public void MarketingDaysCountDownAndAweiCanMarketAgainNextDay(string before, string after)
    {
        Enter(() =>
        {
            PlayerPrefs.SetInt("Time_H", 23);
            PlayerPrefs.SetInt("AweiMarketInfo", 1);
            PlayerPrefs.SetInt("GameAmount", 2);
            PlayerPrefs.SetString("GameInfo2", "游戏/原创/角色扮演/100/0/0/" + before);
        });
        PassTime(1);
        Assert.EndsWith("/" + after, PlayerPrefs.GetString("GameInfo2"));
        Assert.Equal(0, PlayerPrefs.GetInt("AweiMarketInfo"));
    }

    // The publisher's top price for a game of score 5000 is 5 × 50 + 350 = 600.
    [Theory]
    [InlineData(300, 300, "哦？哈哈不错", false)]
    [InlineData(600, 600, "恩...好吧好吧", false)]
    [InlineData(1200, 0, "不行啦", false)]
    [InlineData(1201, 0, "恩？你疯了？", true)]
    public void ThePublisherBuysUpToTheGamesWorthAndIsAngeredByGreed(int price, int paid, string answer, bool mad)
    {
        Enter(() =>
        {
            PlayerPrefs.SetInt("Money", 1000);
            PlayerPrefs.SetInt("GameAmount", 1);
            PlayerPrefs.SetString("GameInfo1", "卖品/原创/角色扮演/5000/0/0/1/0");
        });
        Play.Run("open MyGames");
        Play.Run("click PublisherBtn ShowVerticalLayOutFuc");
        Play.Run("type SoldRow " + price);
        Play.Run("click SoldRow Sold");
        Assert.StartsWith(answer, Last("ChatText"));
        Assert.Equal(1000 + paid, MoneyProperty.GetMoney());
        Assert.Equal(paid == 0, PlayerPrefs.HasKey("GameInfo1"));
        Assert.Equal(mad ? 1 : 0, PlayerPrefs.GetInt(GameSoldPage.PublisherInMad));
        Play.Wait(1);
        Play.Run("click PublisherBtn ShowVerticalLayOutFuc");
        Assert.Equal(!mad, Play.Find("ContactPublisher") != null);
        Assert.StartsWith(mad ? "恩？怎么又是你" : "有什么想卖的游戏", Last("ChatText"));
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData("BuyChair", "ChairSet/GoodChair", "ChairSet/NormalChair", "ChairModel", 2)]
    [InlineData("BuyBed", "BedSet/GoodBed", "BedSet/BadBed", "BedHealth", 1)]
    [InlineData("BuyHighComputer", "ComputerSet/HighComputer", "ComputerSet/LowComputer", "ComputerModel", 3)]
    [InlineData("BuyShoe", "Outfit/CoolShoe", null, "CoolShoe", 1)]
    public void AThingBoughtOnceArrivesNextDayAndTakingItUpgradesTheRoom(string goods, string shown, string replaced, string key, int value)
    {
        Enter(() => PlayerPrefs.SetInt("Money", 10000));
        Play.Run("open TaoBao");
        Play.Run("click " + goods + " Purchase");
        Assert.Equal("购买成功，明天10点送货", Last("CautionText"));
        Assert.False(Play.Find(goods).GetComponent<Button>().enabled);
        Play.Run("close TaoBao");
        PassTime(24);
        Play.Run("click Package ShowVerticalLayOutFuc");
        Play.Run("click Package TakeExpress");
        Assert.Equal(value, PlayerPrefs.GetInt(key));
        Assert.NotNull(Play.Find(shown));
        if (replaced != null) Assert.Null(Play.Find(replaced));
        Play.Wait(3.1f);
        Assert.Null(Play.Find("Package"));
        SceneManager.LoadScene(Home.BadHome);
        Play.Wait(0.1f);
        Play.Run("open TaoBao");
        Assert.False(Play.Find(goods).GetComponent<Button>().enabled);
        Assert.NotNull(Play.Find(goods + "/BoughtMark"));
        Assert.NotNull(Play.Find(shown));
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData(1, 13, false)]
    [InlineData(1, 23, false)]
    [InlineData(1, 24, true)]
    [InlineData(30, 1, false)]
    [InlineData(30, 24, true)]
    public void APackageComesFromTenOClockTheNextDay(int day, int hours, bool delivered)
    {
        Enter(() => { PlayerPrefs.SetInt("Money", 10000); PlayerPrefs.SetInt("Day", day); });
        Play.Run("open TaoBao");
        Play.Run("click BuyHat Purchase");
        PassTime(hours);
        Assert.Equal(delivered, Play.Find("Package") != null);
        SceneManager.LoadScene(Home.BadHome);
        Play.Wait(0.1f);
        Assert.Equal(delivered, Play.Find("Package") != null);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheAgentMovesYouIntoTheGoodHomeForAHigherRent()
    {
        Enter(() => PlayerPrefs.SetInt("Money", 3000));
        Play.Run("click HouseAgent ShowVerticalLayOutFuc");
        Assert.StartsWith("啊~您好~需要换房子吗", Last("ChatText"));
        Play.Run("click ChangeHouse ChangeHouse");
        Assert.Equal(Home.GoodHome, SceneManager.GetActiveScene().name);
        Assert.Equal(1000, MoneyProperty.GetMoney());
        Assert.Equal(5000, PlayerPrefs.GetInt("Rent"));
        Assert.Equal("1-2-1", PlayerPrefs.GetString("RentDay"));
        Assert.Equal(Home.GoodHome, PlayerPrefs.GetString("HomeModel"));
        Assert.Null(Play.Find("HouseAgent"));
        Assert.Empty(Engine.Errors);
    }

    static int AdDay(DateTime date) { return date.Year * 10000 + date.Month * 100 + date.Day; }

    static void Ad(Action setup)
    {
        TGSDK.AwardVideoLoadedCallback = null;
        TGSDK.Initialize("test");
        Enter(() => { PlayerPrefs.SetInt("Money", 50); PlayerPrefs.SetInt(AdvertiseMent.ADDay, AdDay(DateTime.Now)); setup?.Invoke(); }, 0);
    }

    [Fact]
    public void TheRewardAdAppearsAfterThreeSecondsAndPays100()
    {
        try
        {
            Ad(null);
            Assert.StartsWith("(RewardAd is not on screen)", Play.Run("click RewardAd ShowRewardAD"));
            Play.Wait(3);
            Play.Run("click RewardAd ShowRewardAD");
            Assert.Equal(150, MoneyProperty.GetMoney());
            Assert.Equal(1, PlayerPrefs.GetInt(AdvertiseMent.ADCount));
            Assert.Empty(Engine.Errors);
        }
        finally { TGSDK.AwardVideoLoadedCallback = null; }
    }

    [Theory]
    [InlineData(14, 0, true, 14)]
    [InlineData(15, 0, false, 15)]
    [InlineData(15, 1, true, 0)]
    public void TheRewardAdIsOfferedAtMost15TimesADay(int count, int daysAgo, bool offered, int countNow)
    {
        try
        {
            Ad(() =>
            {
                PlayerPrefs.SetInt(AdvertiseMent.ADCount, count);
                PlayerPrefs.SetInt(AdvertiseMent.ADDay, AdDay(DateTime.Now.AddDays(-daysAgo)));
            });
            Play.Wait(3);
            Assert.Equal(countNow, PlayerPrefs.GetInt(AdvertiseMent.ADCount));
            Assert.Equal(offered ? 1 : 0, Play.Find("RewardAd").transform.localScale.x);
        }
        finally { TGSDK.AwardVideoLoadedCallback = null; }
    }

    [Fact]
    public void ASearchShowsTheMatchingResultAndCSDMTheSeasonsType()
    {
        Enter();
        Play.Run("open Baidu");
        Play.Run("type SearchField 灵感");
        string shown = Play.Run("click SearchBtn Search");
        Assert.Contains("Results/Originality", shown);
        Assert.DoesNotContain("Results/Plugin", shown);
        Assert.NotNull(Play.Find("ResultsPage"));
        Assert.Equal(0.8f, Play.Find("Results/Originality").transform.localScale.x);
        Assert.Equal(0f, Play.Find("Results/Plugin").transform.localScale.x);
        PlayerPrefs.SetString(Game.GameSeason, "模拟策略");
        Play.Run("open CSDM");
        Assert.NotNull(Play.Find("ContentSLG"));
        Assert.Null(Play.Find("ContentRPG"));
        Assert.Null(Play.Find("ContentSG"));
        Assert.Empty(Engine.Errors);
    }
}
