/*
 * Drives the home-scene HUD through the Play test harness and checks both its saved state in
 * PlayerPrefs and its on-screen Text values. Each test seeds PlayerPrefs inside the setup callback
 * given to Play.Start, so the values are in place when the scene starts. It then calls a HUD
 * component directly or issues Play.Run commands, waits with Play.Wait for timed effects, and
 * asserts on texts, prefs and Engine.Errors. The helpers find a HUD component through an object
 * named after its type, and read Text components by object name.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class HudTests
{
    /// <summary>
    /// Starts the BadHome scene with the new-player flag set to 1 before the caller's setup runs,
    /// so a test's own pref values are written after the flag and can override any key.
    /// </summary>
    static void Enter(Action setup = null)
    {
        Play.Start(Home.BadHome, () => { PlayerPrefs.SetInt(NewPlayer.IfNewPlayer, 1); setup?.Invoke(); });
    }

    /// <summary>
    /// Works only while the HUD object's name matches its component type name exactly.
    /// </summary>
    static T Hud<T>() { return Play.Find(typeof(T).Name).GetComponent<T>(); }
    static string Text(string name) { return Play.Find(name).GetComponent<Text>().text; }
    /// <summary>
    /// Unlike Text, collects every active object with that name, so a test can assert that exactly
    /// one popup or bubble is showing, or none; inactive objects are skipped.
    /// </summary>
    static string[] Texts(string name) { return Engine.Objects.Where(g => g.name == name && g.activeInHierarchy).Select(g => g.GetComponent<Text>().text).ToArray(); }
    /// <summary>
    /// Reads the CautionCanvas from Prefabs.Caution rather than from the scene; ShowCaution is then
    /// handed that same prefab.
    /// </summary>
    static CautionCanvas Caution { get { return Prefabs.Caution.GetComponentInChildren<CautionCanvas>(); } }

    [Fact]
    public void RentIsPaidOnItsDayAndTheMoneyTextScrollsToTheNewValue()
    {
        // Day 30 at hour 23 with 5000 money; the rent label already shows the next due date before
        // any time passes.
        Enter(() => { PlayerPrefs.SetInt("Money", 5000); PlayerPrefs.SetInt("Day", 30); PlayerPrefs.SetInt("Time_H", 23); });
        Assert.Equal("1年2月1日", Text("RentTimeText"));
        // Two hours from 23:00 crosses into the next month, which charges rent: 5000 drops to 3000
        // and the due date moves on one month.
        Hud<DayTimeWeek>().SetTime(2, 0);
        Assert.Equal(3000, MoneyProperty.GetMoney());
        Assert.Equal("1-3-1", PlayerPrefs.GetString("RentDay"));
        Assert.Equal("1年3月1日", Text("RentTimeText"));
        // The money label scrolls rather than jumping: half a second in it lies strictly between
        // 3000 and 5000, and five seconds later it has settled on 3000.
        Play.Wait(0.5f);
        Assert.InRange(int.Parse(Text("MoneyText")), 3001, 4999);
        Play.Wait(5);
        Assert.Equal("3000", Text("MoneyText"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void MoneyBelowZeroEndsTheGameAndRestartClearsTheSave()
    {
        Enter(() => PlayerPrefs.SetInt("Money", 10));
        // SetMoney takes a change, not a total: 10 + (-20) would give -10, which is stored as 0
        // and sets the game-over flag.
        Hud<MoneyProperty>().SetMoney(-20);
        Play.Wait(0.1f);
        Assert.Equal(0, MoneyProperty.GetMoney());
        Assert.Equal(1, PlayerPrefs.GetInt(GameOver.GameOverKey));
        Prepare.playStartNum = 1;
        // Restarting loads the Prepare scene and deletes the Money key from the save.
        Play.Run("click GameOver RestartBtn");
        Assert.Equal("Prepare", SceneManager.GetActiveScene().name);
        Assert.False(PlayerPrefs.HasKey("Money"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void NoHealthAfterTheFirstDayEndsTheGame()
    {
        // Day 2 puts the player past the first day; health 5 minus 10 is clamped to 0.
        Enter(() => { PlayerPrefs.SetInt("Healthy", 5); PlayerPrefs.SetInt("Day", 2); });
        Hud<Property>().Set(Property.Healthy, -10);
        Play.Wait(0.1f);
        Assert.Equal("0", Text("HealthyText"));
        Assert.NotNull(Play.Find("GameOver"));
        Assert.Equal(1, PlayerPrefs.GetInt(GameOver.GameOverKey));
    }

    /// <summary>
    /// The rows trace the caps with MaxAction seeded to 120: Action 90+20 stays at 110 but 90+40
    /// clamps to 120; Healthy and BasicCham clamp at 100 and MaxAction at 150; Healthy and
    /// MaxAction floor at 0, while Clean 10-50 keeps -40.
    /// </summary>
    [Theory]
    [InlineData("Action", 90, 20, 110)]
    [InlineData("Action", 90, 40, 120)]
    [InlineData("Healthy", 90, 20, 100)]
    [InlineData("Healthy", 10, -50, 0)]
    [InlineData("Clean", 10, -50, -40)]
    [InlineData("BasicCham", 90, 20, 100)]
    [InlineData("MaxAction", 140, 20, 150)]
    [InlineData("MaxAction", 10, -20, 0)]
    public void StatsAreCappedAndOnlyCleanGoesBelowZero(string key, int start, int change, int expected)
    {
        // MaxAction is written first, so in the MaxAction rows the row's own start value replaces
        // the 120.
        Enter(() => { PlayerPrefs.SetInt("MaxAction", 120); PlayerPrefs.SetInt(key, start); });
        Hud<Property>().Set(key, change);
        Assert.Equal(expected, PlayerPrefs.GetInt(key));
    }

    [Fact]
    public void CharmFollowsHairAndIsLostWhenDirty()
    {
        // With hair 50000 and clean 10 the charm label reads 15; lowering clean by 20 to -10 drops
        // it to 0.
        Enter(() => { PlayerPrefs.SetInt("Hair", 50000); PlayerPrefs.SetInt("Clean", 10); });
        Assert.Equal("15", Text("ChamText"));
        Hud<Property>().Set(Property.Clean, -20);
        Assert.Equal("0", Text("ChamText"));
    }

    /// <summary>
    /// Row one adds 20 minutes to 10:50, giving 11:10 on the same day. Row two takes 23:00 plus 2
    /// hours to 01:00 on the next day. Row three rolls day 30 over to month 2, day 1, and row four
    /// rolls month 12, day 30 over to year 2.
    /// </summary>
    [Theory]
    [InlineData(1, 1, 1, 10, 0, 20, "1-1-1", "11:10", "星期一")]
    [InlineData(1, 1, 1, 23, 2, 0, "1-1-2", "01:00", "星期二")]
    [InlineData(1, 1, 30, 23, 1, 0, "1-2-1", "00:00", "星期二")]
    [InlineData(1, 12, 30, 23, 1, 0, "2-1-1", "00:00", "星期二")]
    public void TimeRollsMinutesHoursDaysMonthsYearsAndTheWeek(int year, int month, int day, int hour, int addHours, int addMinutes, string date, string time, string week)
    {
        Enter(() =>
        {
            PlayerPrefs.SetInt("Money", 100000);
            PlayerPrefs.SetInt("Year", year);
            PlayerPrefs.SetInt("Month", month);
            PlayerPrefs.SetInt("Day", day);
            PlayerPrefs.SetInt("Time_H", hour);
            // Minutes start at 50 only when minutes are added, so the added minutes carry into the
            // next hour; otherwise they start at 0.
            PlayerPrefs.SetInt("Time_M", addMinutes > 0 ? 50 : 0);
        });
        Hud<DayTimeWeek>().SetTime(addHours, addMinutes);
        Assert.Equal(date, DayTimeWeek.ReturnCurrentFullDateEndWithDay());
        Assert.Equal(time, Text("TimeText"));
        Assert.Equal(week, Text("WeekText"));
    }

    /// <summary>
    /// Over three simulated hours, clean -50 costs 3 health and -150 costs 6. With clean 50,
    /// starting 15 hours awake costs 2 and starting 16 hours awake costs 3, so the sleep cost
    /// begins partway through the first row's three hours.
    /// </summary>
    [Theory]
    [InlineData(-50, 0, 97)]
    [InlineData(-150, 0, 94)]
    [InlineData(50, 15, 98)]
    [InlineData(50, 16, 97)]
    public void DirtAndNoSleepCostHealthEachHour(int clean, int hoursAwake, int health)
    {
        Enter(() => { PlayerPrefs.SetInt("Clean", clean); PlayerPrefs.SetInt("NotSleepTime", hoursAwake); });
        Hud<DayTimeWeek>().SetTime(3, 0);
        Assert.Equal(health, PlayerPrefs.GetInt("Healthy"));
        // NotSleepTime grows by one for each simulated hour.
        Assert.Equal(hoursAwake + 3, DayTimeWeek.GetNotSleepTime());
    }

    [Fact]
    public void ARefusedActionShowsThePopupWhichClosesAfterFiveSeconds()
    {
        Enter();
        // A true result means the action was refused and a popup was spawned from the prefab.
        Assert.True(Caution.ShowCaution(Prefabs.Caution, 100, "Money"));
        Play.Wait(0.1f);
        Assert.Equal(new[] { CautionWord.NotEnoughMoney }, Texts("CautionText"));
        // After 5.6 seconds no caution text is active, but the prefab's CautionCanvas is still
        // reachable.
        Play.Wait(5.6f);
        Assert.Empty(Texts("CautionText"));
        Assert.NotNull(Caution);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// Each row asks for exactly the value the fresh save falls short of. One less is accepted and
    /// returns false; the listed value is refused with that row's text.
    /// </summary>
    [Theory]
    [InlineData("Action", 101, "没有力气做这个！")]
    [InlineData("Healthy", 101, "需要健康101!")]
    [InlineData("Clean", 101, "需要干净101!")]
    [InlineData("Cham", 31, "需要魅力31!")]
    [InlineData("Money", 1, "你太穷了！")]
    public void EachCheckRefusesOnlyWhenShort(string key, int value, string text)
    {
        Enter();
        Assert.False(Caution.ShowCaution(Prefabs.Caution, value - 1, key));
        Assert.True(Caution.ShowCaution(Prefabs.Caution, value, key));
        Play.Wait(0.05f);
        Assert.Equal(new[] { text }, Texts("CautionText"));
    }

    /// <summary>
    /// In a 10-to-20 window, 10 passes while 9 and 20 are refused, so the start hour is inclusive
    /// and the end hour exclusive. An 18-to-2 window wraps past midnight: 23 and 1 pass, while 17
    /// and 2 are refused.
    /// </summary>
    [Theory]
    [InlineData(10, 20, 9, true)]
    [InlineData(10, 20, 10, false)]
    [InlineData(10, 20, 20, true)]
    [InlineData(18, 2, 17, true)]
    [InlineData(18, 2, 23, false)]
    [InlineData(18, 2, 1, false)]
    [InlineData(18, 2, 2, true)]
    public void TimeCheckRefusesOutsideTheHoursAlsoPastMidnight(int from, int to, int hour, bool refused)
    {
        Enter(() => PlayerPrefs.SetInt("Time_H", hour));
        Assert.Equal(refused, Caution.ShowCautionForTime(Prefabs.Caution, from, to));
        Play.Wait(0.05f);
        Assert.Equal(refused ? new[] { CautionWord.NotInTime } : new string[0], Texts("CautionText"));
    }

    [Fact]
    public void AChatBubbleShowsItsSpeakerStaysAcrossScenesAndASecondOneClosesTheFirst()
    {
        Enter();
        // chatImageArr is static and can hold bubbles left over from earlier tests, so it is
        // emptied first.
        ChatImage.chatImageArr.Clear();
        ChatImage.ShowOneChat(Prefabs.Chat, "老妈", "吃饭了吗");
        Play.Wait(0.1f);
        Assert.Equal("老妈", Text("ChatName"));
        Assert.Equal("吃饭了吗", Text("ChatText"));
        // Opening a second bubble closes the first; a second later only the new speaker's name is
        // active.
        ChatImage.ShowOneChat(Prefabs.Chat, "我", "吃了");
        Play.Wait(1);
        Assert.Equal(new[] { "我" }, Texts("ChatName"));
        // The bubble survives a scene load and stays until its close button is clicked.
        SceneManager.LoadScene("OutDoor");
        Play.Wait(0.1f);
        Assert.Equal(new[] { "我" }, Texts("ChatName"));
        Play.Run("click ChatImage Close");
        Play.Wait(1);
        Assert.Empty(Texts("ChatName"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SettingsSlideAndAudioOffSilencesSoundsAndIsSaved()
    {
        // ifAudio is static, so it is reset before the scene starts in case an earlier test turned
        // it off.
        Setting.ifAudio = true;
        Enter();
        Play.Run("click Setting OpenSetting");
        Play.Wait(1);
        // Once slid open, the panel's anchored x is -130, compared to zero decimal places.
        Assert.Equal(-130, Hud<Setting>().GetComponent<RectTransform>().anchoredPosition.x, 0);
        Assert.NotNull(Play.Find("SettingCloseBtn"));
        Play.Run("click Setting ChangeAudiosStatus");
        Assert.Equal(0, PlayerPrefs.GetInt(Setting.IfAudio));
        // Clearing Played isolates the sound check. With audio off a money change plays nothing;
        // after a reload the saved pref restores ifAudio as false and shows the close-audio icon.
        // Turning audio back on makes one money change play exactly one sound.
        Engine.Played.Clear();
        Hud<MoneyProperty>().SetMoney(5);
        Assert.Empty(Engine.Played);
        SceneManager.LoadScene(Home.BadHome);
        Play.Wait(0.1f);
        Assert.False(Setting.ifAudio);
        Assert.NotNull(Play.Find("CloseAudio"));
        Assert.Null(Play.Find("OpenAudio"));
        Play.Run("click Setting ChangeAudiosStatus");
        Hud<MoneyProperty>().SetMoney(5);
        Assert.Single(Engine.Played);
    }

    [Fact]
    public void OneMenuIsOpenAtATimeAndAClickOutsideClosesIt()
    {
        Enter();
        // Opening the bathroom menu closes the open kitchen menu, and any open menu disables the
        // camera's motion.
        Play.Run("click KitchenBtn ShowVerticalLayOutFuc");
        Play.Run("click BathroomBtn ShowVerticalLayOutFuc");
        Play.Wait(1);
        Assert.Null(Play.Find("KitchenMenu"));
        Assert.NotNull(Play.Find("BathroomMenu"));
        Assert.False(Play.Find("Main Camera").GetComponent<CameraMotion>().enabled);
        // A click at screen point 5,5 lands outside the menu, which closes it and re-enables the
        // camera.
        Play.Run("mouse 5 5");
        Play.Wait(1);
        Assert.Null(Play.Find("BathroomMenu"));
        Assert.True(Play.Find("Main Camera").GetComponent<CameraMotion>().enabled);
        Play.Run("click HelpBtn Open");
        Play.Run("click HelpClose CloseForInactive");
        Assert.Null(Play.Find("HelpText"));
        Play.Run("click Dance Change");
        Assert.Equal("Dance", Play.Find("Player").GetComponent<Animator>().runtimeAnimatorController.name);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ATipShowsItsTextUntilClosedAndAFlashFadesAway()
    {
        // Starts OutDoor directly at noon instead of going through Enter.
        Play.Start("OutDoor", () => PlayerPrefs.SetInt("Time_H", 12));
        Play.Run("click Tip OpenTip");
        Assert.Equal(Play.Find("Tip").GetComponent<Tip>().TipContent, Text("Content"));
        Play.Run("click TipClose CloseForDestroy");
        Assert.Null(Play.Find("Content"));
        // The flash is still above half alpha at 0.3 seconds and destroys itself within the next
        // two seconds.
        UnityEngine.Object.Instantiate(Prefabs.Flash);
        Play.Wait(0.3f);
        Assert.True(Play.Find("Flash").GetComponent<Image>().color.a > 0.5f);
        Play.Wait(2);
        Assert.Null(Play.Find("Flash"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void DraggingPansTheCameraWithinTheMap()
    {
        Enter();
        var camera = Play.Find("Main Camera").transform;
        float x = camera.position.x;
        // A drag of 10,20 moves the camera's x by -10 and leaves its y at 60.
        Play.Run("drag 10 20");
        Assert.Equal(x - 10, camera.position.x, 3);
        Assert.Equal(60, camera.position.y, 3);
        // A position far outside the map is pulled back after one frame: x to 160 and z to -100.
        camera.position = new Vector3(500, 60, -500);
        Play.Wait(Play.Frame);
        Assert.Equal(160, camera.position.x);
        Assert.Equal(-100, camera.position.z);
    }
}
