using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class HomeLifeTests
{
    // A returning player at home, with the save data the case needs.
    static void Home(string scene, params (string key, int value)[] prefs)
    {
        ChatImage.chatImageArr.Clear();
        Setting.ifAudio = true;
        Play.Start(scene, () =>
        {
            PlayerPrefs.SetInt(NewPlayer.IfNewPlayer, 1);
            foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
        });
    }

    static string Choose(string place, string button, string method)
    {
        Play.Run("click " + place + "Btn ShowVerticalLayOutFuc");
        return Play.Run("click " + button + " " + method);
    }

    static string TextOf(string name) { return Play.Find(name, true).GetComponent<Text>().text; }

    [Fact]
    public void NewPlayerGetsMoneyFromMotherAndNamesTheRoommate()
    {
        ChatImage.chatImageArr.Clear();
        Play.Start("BadHome");
        Assert.False(Play.Find("Awei", true).activeSelf);
        Assert.NotNull(Play.Find("AweiIntro"));
        Play.Wait(1.9f);
        Assert.Null(Play.Find("ChatImage1"));
        Play.Wait(0.2f);
        Assert.NotNull(Play.Find("ChatImage1"));
        Play.Run("click NewPlayer ShowGiveMoneyChat500");
        Play.Run("click NewPlayer ShowGiveMoneyChat2000");
        Assert.NotNull(Play.Find("ChatImage2000"));
        Play.Run("click NewPlayer GetMoney");
        Assert.Equal(2000, PlayerPrefs.GetInt("Money"));
        Play.Run("click NameAqiang SetName");
        Play.Run("click NewPlayer EndNewPlayer");
        Assert.Equal(1, PlayerPrefs.GetInt(NewPlayer.IfNewPlayer));
        Assert.Null(Play.Find("AweiIntro"));
        Assert.Null(Play.Find("NewPlayer", true));
        Assert.Equal("阿强", TextOf("AweiBtn/Text"));

        SceneManager.LoadScene("BadHome");
        Play.Wait(0.1f);
        Assert.Null(Play.Find("NewPlayer", true));
        Assert.NotNull(Play.Find("AweiBtn"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void CatAweiAndShopsFollowTheClock()
    {
        Home("BadHome", ("Time_H", 20));
        var cat = Play.Find("Cat").transform;
        Choose("Bed", "Sleep", "Sleep");
        Assert.Contains(cat.position, new[] { "CatOnSofa", "CatByWindow", "CatOnBed" }.Select(s => Play.Find(s).transform.position));
        Assert.Equal(Play.Find("AweiBed").transform.position, Play.Find("Awei").transform.position);
        Assert.Null(Play.Find("AweiBtn"));
        Assert.True(Play.Find("Lamp").activeSelf);
        Play.Run("click KitchenBtn ShowVerticalLayOutFuc");
        Assert.Null(Play.Find("Takeout"));
        Choose("Bed", "Sleep", "Sleep");
        Assert.NotNull(Play.Find("AweiBtn"));
        Assert.False(Play.Find("Lamp", true).activeSelf);
        Play.Run("click KitchenBtn ShowVerticalLayOutFuc");
        Assert.NotNull(Play.Find("Takeout"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void DailyLifeAtHomeChangesStatsMoneyAndTime()
    {
        Home("BadHome", ("Money", 100), ("Action", 50), ("Clean", 40), ("Healthy", 80));
        Choose("Kitchen", "CookBySelf", "CookBySelf");
        Assert.Equal(80, PlayerPrefs.GetInt("Money"));
        Assert.Equal(12, DayTimeWeek.GetTime_H());
        Assert.Equal(100, PlayerPrefs.GetInt("Action"));
        Assert.Equal("1", TextOf("CookTimeText"));
        Choose("Bathroom", "Shower", "Shower");
        Assert.Equal(100, PlayerPrefs.GetInt("Clean"));
        Choose("Medicine", "EatDrug", "EatDrug");
        Assert.Equal(9, PlayerPrefs.GetInt("DrugCount"));
        Assert.Equal("9", TextOf("DrugCountText"));
        Assert.Contains("需要好感度70!", Choose("Kitchen", "EatWithAwei", "EatWithAwei"));
        Choose("Bed", "Sleep", "Sleep");
        Assert.Equal(21, DayTimeWeek.GetTime_H());
        Assert.Equal(100, PlayerPrefs.GetInt("Action"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SkillsGrowAtHome()
    {
        Home("BadHome", ("Money", 1000), ("MaxCoding", 1500), ("MaxMusic", 1500), ("MaxPlan", 1500), ("Coding", 20), ("Music", 20), ("Plan", 20), ("MusicProduceProgress", 75));
        Choose("Bookshelf", "ReadCoding", "ReadCoding");
        Assert.Equal(22, PlayerPrefs.GetInt("Coding"));
        Choose("Hobby", "MusicProduceBtn", "MusicProduceBtn");
        Assert.Equal(38, PlayerPrefs.GetInt("Music"));
        Assert.Equal("0%", TextOf("MusicProduceProgress"));
        Choose("Hobby", "BuyPlanBtn", "BuyPlanBtn");
        Assert.Equal(28, PlayerPrefs.GetInt("Plan"));
        Assert.Equal(850, PlayerPrefs.GetInt("Money"));
        Play.Run("click TVBtn ShowVerticalLayOutFuc");
        Assert.Null(Play.Find("WatchShow"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void FriendshipsAtHome()
    {
        Home("BadHome", ("阿伟", 60), ("Money", 100), ("Healthy", 40));
        Play.Run("click PhoneBtn ShowVerticalLayOutFuc");
        Assert.Equal("60", TextOf("阿伟"));
        Assert.NotNull(Play.Find("Contact_Awei"));
        Assert.Contains("健康+1", Play.Run("click Chat_Mother Chat_Mother"));
        Assert.Equal(41, PlayerPrefs.GetInt("Healthy"));
        Assert.Equal(200, PlayerPrefs.GetInt("Money"));
        Assert.Contains("我也喜欢游戏！", Choose("Awei", "TopicGame", "TopicChat"));
        Assert.Equal(61, Feeling.Get("阿伟"));
        Choose("Cat", "TouchCat", "TouchCat");
        Play.Run("click PhoneBtn ShowVerticalLayOutFuc");
        Assert.Equal("1", TextOf("猫"));
        Assert.Contains("ChatName: 阿伟", Play.Run("click Contact_Awei NormalChat"));
        Assert.Contains("别跟我提股票", Choose("Awei", "TopicStock", "TopicChat"));
        Assert.Equal(60, Feeling.Get("阿伟"));

        Home("GoodHome", ("美琪Status", Feeling.InHome), ("IfHaveGirl", 1));
        Play.Wait(0.1f);
        Assert.StartsWith("美琪AtHome (shown)", Play.Run("show 美琪AtHome"));
        Assert.StartsWith("优AtHome (hidden)", Play.Run("show 优AtHome"));
        Assert.StartsWith("Cat (hidden)", Play.Run("show Cat"));
        PlayerPrefs.SetInt("猫Status", Feeling.FeelingGood);
        Play.Wait(0.1f);
        Assert.StartsWith("Cat (shown)", Play.Run("show Cat"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheCatIsTakenHomeOnlyIntoTheGoodHomeAndStaysThere()
    {
        Home("BadHome", ("猫", 100), ("猫Status", Feeling.FeelingGood));
        PlayerPrefs.SetString("HomeModel", "BadHome");
        Choose("Cat", "TakeCatHome", "TakeHome");
        Assert.Equal("当前的房子无法加入宠物和女友", TextOf("CautionText"));
        Home("GoodHome", ("猫", 100), ("猫Status", Feeling.FeelingGood));
        PlayerPrefs.SetString("HomeModel", "GoodHome");
        Choose("Cat", "TakeCatHome", "TakeHome");
        Assert.Equal(Feeling.InHome, PlayerPrefs.GetInt("猫Status"));
        SceneManager.LoadScene("GoodHome");
        Play.Wait(0.1f);
        Assert.NotNull(Play.Find("Cat"));
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData("ReadAdvancedArt", 299, 305)]
    [InlineData("ReadAdvancedArt", 300, 305)]
    [InlineData("ReadAdvancedArt", 600, 604)]
    [InlineData("ReadAdvancedArt", 1000, 1003)]
    [InlineData("ReadArt", 1000, 1001)]
    [InlineData("ReadAdvancedArt", 1499, 1500)]
    public void SkillGainShrinksPastThresholdsAndStopsAtMax(string method, int art, int expected)
    {
        Home("BadHome", ("Art", art), ("MaxArt", 1500));
        Choose("Bookshelf", method, method);
        Assert.Equal(expected, PlayerPrefs.GetInt("Art"));
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData("Originality", 98, 5, 100)]
    [InlineData("Originality", 3, -5, 0)]
    [InlineData("Originality", 40, 5, 45)]
    [InlineData("Hair", 100, -250, 0)]
    [InlineData("Hair", 500, 100000, 100000)]
    [InlineData("Hair", 500, -100, 400)]
    public void OriginalityAndHairStayInBounds(string key, int before, int change, int expected)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt(key, before);
        if (key == "Hair") Develop.SetHair(change);
        else Develop.SetOriginality(change);
        Assert.Equal(expected, PlayerPrefs.GetInt(key));
    }

    [Theory]
    [InlineData(99, 0, 1, 100, 2, 1)]
    [InlineData(99, 3, 1, 100, 3, 1)]
    [InlineData(1, 3, -1, 0, 4, 0)]
    [InlineData(1, 2, -1, 0, 2, 1)]
    [InlineData(50, 3, -10, 40, 3, 1)]
    public void FeelingSetsStatus(int feeling, int status, int change, int expected, int expectedStatus, int haveGirl)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("美琪", feeling);
        PlayerPrefs.SetInt("美琪Status", status);
        PlayerPrefs.SetInt(Feeling.IfHaveGirl, 1);
        Feeling.Set("美琪", change);
        Assert.Equal(expected, Feeling.Get("美琪"));
        Assert.Equal(expectedStatus, PlayerPrefs.GetInt("美琪Status"));
        Assert.Equal(haveGirl, PlayerPrefs.GetInt(Feeling.IfHaveGirl));
    }

    [Fact]
    public void TopicOnceADayAvailableAgainNextDay()
    {
        Home("BadHome", ("Time_H", 20));
        Choose("Awei", "TopicGame", "TopicChat");
        Play.Wait(1);
        Play.Run("click AweiBtn ShowVerticalLayOutFuc");
        Assert.Contains("disabled", Play.Run("click TopicGame TopicChat"));
        Assert.Equal(1, Feeling.Get("阿伟"));
        Choose("Bed", "Sleep", "Sleep");
        Choose("Bed", "Sleep", "Sleep");
        Play.Wait(1);
        Choose("Awei", "TopicGame", "TopicChat");
        Assert.Equal(2, Feeling.Get("阿伟"));
        Assert.Empty(Engine.Errors);
    }
}
