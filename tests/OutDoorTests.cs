using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class OutDoorTests
{
    /// <summary>
    /// Static chat list survives between tests, so it is cleared before the scene starts. Extra
    /// prefs are key/value pairs applied after the defaults, so a pair can override HomeModel. An
    /// int value is stored with SetInt and anything else with SetString. An odd count throws.
    /// </summary>
    static void Go(string scene, params object[] prefs)
    {
        ChatImage.chatImageArr.Clear();
        Play.Start(scene, () =>
        {
            PlayerPrefs.SetString("HomeModel", "BadHome");
            PlayerPrefs.SetInt("IfNewPlayer", 1);
            PlayerPrefs.SetString("OutDoorWay", "Foot");
            for (int i = 0; i < prefs.Length; i += 2)
                if (prefs[i + 1] is int n) PlayerPrefs.SetInt((string)prefs[i], n);
                else PlayerPrefs.SetString((string)prefs[i], (string)prefs[i + 1]);
        });
    }

    /// <summary>
    /// Opens a place's panel, then presses the button whose object and method share the name.
    /// </summary>
    static void Do(string opener, string method)
    {
        Play.Run("click " + opener + " ShowVerticalLayOutFuc");
        Play.Run("click " + method + " " + method);
    }

    static string Scene { get { return SceneManager.GetActiveScene().name; } }
    /// <summary>
    /// Clock as minutes past midnight, e.g. 10:50 gives 650.
    /// </summary>
    static int Minutes { get { return PlayerPrefs.GetInt("Time_H") * 60 + PlayerPrefs.GetInt("Time_M"); } }
    static string Text(string name) { return Play.Find(name).GetComponent<Text>().text; }
    static bool Cautioned(string text)
    {
        // Only an active caution counts, so a hidden leftover text cannot pass the check.
        return Engine.Objects.Any(g => g.name == "CautionText" && g.activeInHierarchy && g.GetComponent<Text>().text == text);
    }

    [Fact]
    public void GoingOutTakesTheWaysTimeAndOnlyOwnedVehicles()
    {
        Go("BadHome", "Money", 1000);
        Play.Run("click GoOut ShowChooseVehicle");
        Play.Wait(0.1f);
        Assert.Equal("消耗50分钟", Text("FootTime"));
        Assert.False(Play.Find("GoOutWay/Bike").GetComponent<Button>().enabled);
        Assert.True(Play.Find("Bike/CantUseBG").activeSelf);
        Play.Run("click FootTime Goout");
        Assert.Equal("OutDoor", Scene);
        // 650 minutes is 10:50, after the 50-minute walk shown on FootTime.
        Assert.Equal(10 * 60 + 50, Minutes);
        Play.Wait(0.05f);
        Assert.False(Play.Find("MyBike", true).activeSelf);

        Do("BikeShop", "BuyBike");
        // The bike costs 500 of the 1000 given.
        Assert.Equal(500, PlayerPrefs.GetInt("Money"));
        Play.Run("click BackHome ShowChooseVehicle");
        Play.Wait(0.1f);
        // A bike bought outdoors is still not offered on this trip home.
        Assert.False(Play.Find("BackHomeWay/Bike").GetComponent<Button>().enabled);
        Play.Run("click FootTime Goout");
        Assert.Equal("BadHome", Scene);

        Play.Run("click GoOut ShowChooseVehicle");
        Play.Wait(0.1f);
        Assert.True(Play.Find("GoOutWay/Bike").GetComponent<Button>().enabled);
        Play.Run("click BikeTime Goout");
        Assert.Equal("OutDoor", Scene);
        Play.Wait(0.05f);
        Assert.True(Play.Find("MyBike").activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void StreetsCloseAtMidnightAndSendYouHome()
    {
        // Starts at 23:30, so exercising runs past midnight and ends back home.
        Go("OutDoor", "Time_H", 23, "Time_M", 30);
        Play.Wait(0.1f);
        Assert.Equal("OutDoor", Scene);
        Do("Park", "ExerciseInPark");
        Assert.Equal("BadHome", Scene);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ADeliveredRingIsGivenToMeiQi()
    {
        Go("BadHome", "Money", 2000, "美琪", 30, "美琪Status", 1);
        Play.Run("open TaoBao");
        Play.Run("click BuyRing Purchase");
        Play.Run("close TaoBao");
        // Jumps the clock to 24:00 before the package is collected.
        Play.Find("DayTimeWeek").GetComponent<DayTimeWeek>().SetTime(24, 0);
        Play.Run("click Package ShowVerticalLayOutFuc");
        Play.Run("click Package TakeExpress");
        Play.Run("click GoOut ShowChooseVehicle");
        Play.Run("click FootTime Goout");
        Play.Run("click MeiQi ShowVerticalLayOutFuc");
        Assert.Equal("1", Text("Ring/Amount"));
        Play.Run("click Ring SendGift");
        // Feeling 30 plus the ring gives 50, and the ring is used up.
        Assert.Equal(50, Feeling.Get("美琪"));
        Assert.Equal(0, PlayerPrefs.GetInt("Ring"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void RestartOutdoorsGoesThroughPrepareToTheNewPlayerIntro()
    {
        Go("OutDoor", "Time_H", 12);
        // Static and not reset by Go, so each test sets its own value.
        Prepare.playStartNum = 2;
        Play.Run("click Setting OpenSetting");
        Play.Run("click RestartGame RestartGame");
        Assert.Equal("BadHome", Scene);
        Assert.NotNull(Play.Find("NewPlayer"));
        Assert.False(PlayerPrefs.HasKey("Money"));
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData("Market", "EatSnack", "Money", -15)]
    [InlineData("Market", "DrinkSportsWater", "Money", -8)]
    [InlineData("WineBar", "EatInWineBar", "Money", -90)]
    [InlineData("Park", "RunInPark", "MaxAction", 1)]
    [InlineData("Park", "ExerciseInPark", "Action", -25)]
    [InlineData("Park", "WalkinPark", "Originality", 5)]
    [InlineData("Park", "BodyTrain", "MaxAction", 2)]
    [InlineData("Hospital", "BuyDrug", "DrugCount", 10)]
    [InlineData("Hospital", "Cure", "Money", -400)]
    [InlineData("Barber", "BeautyHair", "Hair", 50000)]
    [InlineData("Barber", "BeautyFace", "BasicCham", 2)]
    public void OutdoorLifeChangesStats(string place, string method, string key, int change)
    {
        // 19:00 and 5000 money let every listed action run. Hair starts at 50000 so BeautyHair
        // reaches 100000.
        Go("OutDoor", "Time_H", 19, "Money", 5000, "Healthy", 60, "Hair", 50000);
        Play.Run("click " + place + " ShowVerticalLayOutFuc");
        // Read after the panel opens, so only the action's change is measured.
        int before = PlayerPrefs.GetInt(key);
        Play.Run("click " + method + " " + method);
        Assert.Equal(before + change, PlayerPrefs.GetInt(key));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void MantouTeachesFrom19To21AndYouOptimizesMusic()
    {
        // Coding 0→3 and Music 100→103 from two lessons. The third lesson is refused and Art stays
        // 0.
        Go("OutDoor", "Time_H", 19, "MaxCoding", 1500, "MaxMusic", 1500, "MaxArt", 1500, "Music", 100, "优", 150, "优Status", 1);
        Do("Mantou", "LearnCodingFromMantou");
        Do("Mantou", "LearnMusicFromMantou");
        Assert.Equal(3, PlayerPrefs.GetInt("Coding"));
        Assert.Equal(103, PlayerPrefs.GetInt("Music"));
        Do("Mantou", "LearnArtFromMantou");
        Assert.True(Cautioned("时间未到！"));
        Assert.Equal(0, PlayerPrefs.GetInt("Art"));

        Do("You", "OptimizeMusic");
        // Optimizing adds 4 to Music (103→107) and 9 to MaxMusic (1500→1509).
        Assert.Equal(107, PlayerPrefs.GetInt("Music"));
        Assert.Equal(1509, PlayerPrefs.GetInt("MaxMusic"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void WorkLotteryAndDiceEarnOrLoseMoney()
    {
        Go("OutDoor", "Time_H", 12, "Money", 1000, "Action", 200, "MaxAction", 200);
        Do("Market", "PartTimeInMarket");
        Do("WineBar", "PartTimeInWineBar");
        // Two jobs take 1000 to 1350 and 12:00 to 22:00.
        Assert.Equal(1350, PlayerPrefs.GetInt("Money"));
        Assert.Equal(22 * 60, Minutes);
        Do("Market", "Lottery");
        int money = PlayerPrefs.GetInt("Money");
        // Lottery is random. From 1350 the result may fall by up to 50 or rise by up to 1950.
        Assert.InRange(money, 1300, 3300);

        Play.Run("click WineBar ShowVerticalLayOutFuc");
        Play.Run("click Big RollDiceBig");
        // Small is hidden at scale 0 while the dice roll and restored after.
        Assert.Equal(0f, Play.Find("Small").transform.localScale.x);
        Play.Wait(1.6f);
        int sum = int.Parse(Text("Num1")) + int.Parse(Text("Num2"));
        // Totals above 6 win 50, others lose 50, e.g. 3+4=7 pays 50.
        Assert.Equal(money + (sum > 6 ? 50 : -50), PlayerPrefs.GetInt("Money"));
        Assert.Equal(1f, Play.Find("Small").transform.localScale.x);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void StrangerBecomesAFriendWhoCanComeToTheGoodHome()
    {
        Go("OutDoor", "HomeModel", "GoodHome", "Time_H", 20, "Money", 1000, "优", 96, "BasicCham", 60);
        for (int i = 0; i < 3; i++) Play.Run("click YouStranger FeelingPeopleTalk");
        Assert.Equal(1, PlayerPrefs.GetInt("优Status"));
        Assert.True(Play.Find("优/New").activeSelf);
        Assert.False(Play.Find("优/Old", true).activeSelf);
        Play.Run("click You ShowVerticalLayOutFuc");
        // Take-home stays hidden until the friend feels good.
        Assert.Equal(0f, Play.Find("TakeYouHome").transform.localScale.x);

        Do("You", "TreatYou");
        Assert.Equal(101, PlayerPrefs.GetInt("优"));
        // Treating costs 80 and lifts 96 to 101.
        Assert.Equal(920, PlayerPrefs.GetInt("Money"));
        Assert.Equal("谢谢你请客！", Engine.Objects.Last(g => g.name == "ChatText").GetComponent<Text>().text);
        Assert.Equal(Feeling.FeelingGood, PlayerPrefs.GetInt("优Status"));
        Play.Wait(0.6f);
        Play.Run("click You ShowVerticalLayOutFuc");
        Play.Run("click TakeYouHome TakeHome");
        Assert.Equal(Feeling.InHome, PlayerPrefs.GetInt("优Status"));
        Assert.Equal(1, PlayerPrefs.GetInt("IfHaveGirl"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void StudioOpensWithANameDecoratesRecruitsAndRanks()
    {
        // At 8:00 the studio refuses entry. The park visit moves the clock until it opens.
        Go("OutDoor", "Time_H", 8, "Money", 20000, "Fans", 30000);
        Play.Run("click StudioBuilding EnterStudio");
        Assert.True(Cautioned("时间未到！"));
        Do("Park", "ExerciseInPark");
        Play.Run("click StudioBuilding EnterStudio");
        Assert.Equal("Studio", Scene);
        Play.Wait(0.05f);
        Assert.True(Play.Find("NewStudioCanvas").activeSelf);
        Play.Run("click Studio OpenStudioBtn");
        Assert.True(Cautioned("名字不能为空"));
        Play.Run("type StudioNameInput 星星");
        Play.Run("click Studio OpenStudioBtn");
        Assert.Equal(1, PlayerPrefs.GetInt("StudioStatus"));
        Assert.Equal("1-2-1", PlayerPrefs.GetString("StudioRentTime"));

        Do("JobDesk1Spot", "DecorateJobDesk1");
        // One desk costs 9000 of 20000.
        Assert.Equal(11000, PlayerPrefs.GetInt("Money"));
        Assert.True(Play.Find("JobDesk1").activeSelf);
        Assert.True(Play.Find("JobDesk2Spot").activeSelf);
        Do("Interview", "StudioInterviewBtn");
        Play.Wait(0.05f);
        string member = StudioInterviewInfo.InterviewInfo;
        Assert.Equal(Text("InterviewCard/JobLevel"), member.Split('/')[0]);
        Play.Run("click Recruit Recruit");
        Assert.Equal(member, PlayerPrefs.GetString("StudioJobMember1"));
        // Member fields are slash-separated and field 4 is salary, so rent is 10000 plus that
        // salary.
        Assert.Equal(10000 + int.Parse(member.Split('/')[4]), PlayerPrefs.GetInt("StudioRent"));
        Assert.Equal(0, PlayerPrefs.GetInt("RestJobDesk"));
        Assert.Equal("100", Text("Member1Feeling"));

        Play.Run("click Top10 ShowVerticalLayOutFuc");
        var first = Play.Find("StudioList").transform.GetChild(0);
        Assert.Equal("星星", first.GetChild(1).GetComponent<Text>().text);
        Assert.True(first.GetComponent<Outline>().enabled);
        Play.Run("click Member1 ShowVerticalLayOutFuc");
        Play.Run("click Member1Card FireMember");
        Assert.Equal("", PlayerPrefs.GetString("StudioJobMember1"));
        // Firing takes the salary back off the rent and frees the desk.
        Assert.Equal(10000, PlayerPrefs.GetInt("StudioRent"));
        Assert.Equal(1, PlayerPrefs.GetInt("RestJobDesk"));
        Assert.Empty(Engine.Errors);
    }

    // Member save: job/progress a day/score a day/feeling lost a day/salary/feeling/score given.
    [Theory]
    [InlineData("程序员/5/1000/2/5000/100/0", 0, 10, "程序员/5/1000/2/5000/98/1000", 15, 1000)]
    [InlineData("程序员/5/1000/2/5000/100/0", 2, 10, "程序员/5/1000/2/5000/100/1000", 15, 1000)]
    [InlineData("程序员/5/1000/2/5000/100/299500", 0, 98, "程序员/5/1000/2/5000/98/300000", 100, 1000)]
    [InlineData("程序员/5/1000/2/5000/100/0", 0, 100, "程序员/5/1000/2/5000/100/0", 100, 0)]
    [InlineData("程序员/5/1000/2/5000/2/0", 0, 10, "", 15, 1000)]
    public void MembersWorkEachDayAndLeaveWhenUnhappy(string member, int decorations, int progress, string after, int progressAfter, int score)
    {
        // Decorations split evenly into paints and plants. Starting at 23:00, the interview rolls
        // into day 2. Worked rows: progress 10+5=15 and feeling 100-2=98. Two decorations keep
        // feeling at 100. Progress 98 is capped at the final 100. At 100 nothing is added. Feeling
        // 2 makes the member leave and rent drop 15000→10000.
        Go("Studio", "StudioStatus", 1, "StudioJobMember1", member, "StudioRent", 15000, "StudioPaints", decorations / 2,
            "StudioPlants", decorations / 2, "GameName_InDev", "游戏", "GameProgress_InDev", progress, "GameFinalProgress", 100, "Time_H", 23);
        Do("Interview", "StudioInterviewBtn");
        Assert.Equal(2, PlayerPrefs.GetInt("Day"));
        Assert.Equal(after, PlayerPrefs.GetString("StudioJobMember1"));
        Assert.Equal(progressAfter, PlayerPrefs.GetInt("GameProgress_InDev"));
        Assert.Equal(score, PlayerPrefs.GetInt("GameScore_InDev"));
        Assert.Equal(after == "" ? 10000 : 15000, PlayerPrefs.GetInt("StudioRent"));
        Assert.Equal(after == "" ? 1 : 0, PlayerPrefs.GetInt("RestJobDesk"));
        Assert.Equal(after == "", Cautioned("由于工作压抑一名员工离职了！"));
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData(5, "1-5-2", 30000, 20000, "1-6-2", "Studio")]
    [InlineData(12, "1-12-2", 30000, 20000, "2-1-2", "Studio")]
    [InlineData(5, "1-5-3", 30000, 30000, "1-5-3", "Studio")]
    [InlineData(5, "1-5-2", 5000, 0, "", "BadHome")]
    public void StudioRentIsPaidMonthlyOrTheStudioCloses(int month, string rentDay, int money, int moneyAfter, string rentDayAfter, string scene)
    {
        // Starts at 23:00 so the day rolls over. A due rent of 10000 turns 30000 into 20000 and
        // moves the middle field a month on. After month 12 the first field rolls, as in
        // 1-12-2→2-1-2. A date not due leaves money alone. 5000 cannot pay, so the studio closes
        // and the player goes home.
        Go("Studio", "StudioStatus", 1, "StudioRent", 10000, "StudioRentTime", rentDay, "Money", money, "Month", month, "Time_H", 23);
        Do("Interview", "StudioInterviewBtn");
        Assert.Equal(moneyAfter, PlayerPrefs.GetInt("Money"));
        Assert.Equal(rentDayAfter, PlayerPrefs.GetString("StudioRentTime"));
        Assert.Equal(scene, Scene);
        Assert.Equal(scene == "BadHome", Cautioned("工作室倒闭了！"));
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData("BadHome", 600, 800, "消耗50分钟", "消耗16分钟", "消耗6分钟")]
    [InlineData("GoodHome", 600, 800, "消耗47分钟", "消耗15分钟", "消耗6分钟")]
    [InlineData("BadHome", 30, 40, "消耗2分钟", "消耗1分钟", "消耗1分钟")]
    [InlineData("BadHome", 0, 0, "消耗1分钟", "消耗1分钟", "消耗1分钟")]
    public void TravelTimeIsDistanceOverSpeedAtLeastAMinute(string home, int x, int y, string foot, string bike, string car)
    {
        // Both home points are overwritten so either scene uses them. (600,800) is 1000 units and
        // (30,40) is 50. (0,0) still costs one minute.
        Go(home, "HomeModel", home);
        Play.Find("GoOut").GetComponent<OutDoorBtn>().BtnPoint_BadHome = new Vector2Int(x, y);
        Play.Find("GoOut").GetComponent<OutDoorBtn>().BtnPoint_GoodHome = new Vector2Int(x, y);
        Play.Run("click GoOut ShowChooseVehicle");
        Assert.Equal(foot, Text("FootTime"));
        Assert.Equal(bike, Text("BikeTime"));
        Assert.Equal(car, Text("ElectroCarTime"));
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData(6, 24, 10, 0, true)]
    [InlineData(6, 24, 5, 0, false)]
    [InlineData(6, 24, 5, 30, true)]
    [InlineData(6, 24, 23, 30, false)]
    [InlineData(22, 2, 23, 0, true)]
    [InlineData(22, 2, 1, 30, false)]
    [InlineData(22, 2, 12, 0, false)]
    [InlineData(0, 0, 12, 0, true)]
    public void PlacesAreOpenOnArrivalHours(int open, int close, int hour, int minute, bool opened)
    {
        // Opening is judged on arrival after the 50-minute walk. 5:30 arrives 6:20 and is open.
        // 23:30 arrives 0:20 past a 24 close. With 22-2 the hours wrap midnight, so 1:30 arrives
        // 2:20 and is closed. 0-0 is always open.
        Go("BadHome", "Time_H", hour, "Time_M", minute);
        Play.Find("GoOut").GetComponent<OutDoorBtn>().OpenTime = open;
        Play.Find("GoOut").GetComponent<OutDoorBtn>().CloseTime = close;
        Play.Run("click GoOut ShowChooseVehicle");
        Play.Run("click FootTime Goout");
        Assert.Equal(opened ? "OutDoor" : "BadHome", Scene);
        Assert.Equal(!opened, Cautioned("计算出行时间后未营业！"));
        Assert.Empty(Engine.Errors);
    }
}
