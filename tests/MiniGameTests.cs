/*
 * Covers the GameRoom scene and its two mini games, checking the money spent per shot, the scores
 * saved to PlayerPrefs and the game-over flow. Each test clears the static brick list, starts the
 * harness, and writes money and total score before loading GameRoom. It then clicks a game button
 * to load that game's scene. Hits and losses are simulated with Play's "hit" and "offscreen"
 * commands, and timed spawns are reached with Play.Wait.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MiniGameTests
{
    static void EnterGameRoom(int money, int score)
    {
        // AllBricks is static and would otherwise still hold bricks from a previous test.
        SmallGame1Controller.AllBricks.Clear();
        Play.Start();
        // Prefs are written after Play.Start but before GameRoom loads, so the room sees them when
        // it starts.
        PlayerPrefs.SetInt("Money", money);
        PlayerPrefs.SetInt(GameRoom.GameRoomAllScore, score);
        SceneManager.LoadScene("GameRoom");
        Play.Wait(0.05f);
    }

    static void EnterGame(string button, int money = 100, int score = 10)
    {
        EnterGameRoom(money, score);
        Play.Run("click " + button + " GotoGameScene");
        Play.Wait(0.05f);
    }

    static string Text(string name) { return Play.Find(name).GetComponent<Text>().text; }

    [Theory]
    [InlineData("MiniGame1", "SmallGame1")]
    [InlineData("MiniGame2", "SmallGame2")]
    public void GameRoomShowsTheTotalScoreAndLoadsAMiniGame(string button, string scene)
    {
        EnterGameRoom(100, 1234);
        Assert.Equal("已有积分：1234", Text("ScoreText"));
        Play.Run("click " + button + " GotoGameScene");
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// Enough score is cost+5, so a purchase stores "S" and leaves exactly 5. At cost-1 nothing is
    /// stored, the score is unchanged and the not-enough-score message is printed.
    /// </summary>
    [Theory]
    [InlineData("GetSGSPlug", "SGPlug", 100000, true)]
    [InlineData("GetSGSPlug", "SGPlug", 100000, false)]
    [InlineData("GetSLGSPlug", "SLGPlug", 300000, true)]
    [InlineData("GetRPGSPlug", "RPGPlug", 500000, false)]
    public void GameRoomSellsSPluginsForScore(string method, string plugin, int cost, bool enough)
    {
        int score = enough ? cost + 5 : cost - 1;
        EnterGameRoom(100, score);
        Play.Run("click PluginShop ShowVerticalLayOutFuc");
        Play.Wait(0.5f);
        string output = Play.Run("click " + method + " " + method);
        Assert.Equal(enough ? "S" : "", PlayerPrefs.GetString(plugin));
        Assert.Equal(enough ? 5 : score, PlayerPrefs.GetInt(GameRoom.GameRoomAllScore));
        Assert.Equal(!enough, output.Contains("积分不够！"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void MiniGame1ShootsAtBricksUntilTwoGetAway()
    {
        EnterGame("MiniGame1");
        // One tap fires a shot that costs 1 money, taking 100 to 99. Bricks first appear after
        // about five seconds.
        Play.Run("mouse 540 1500");
        Assert.Equal(99, MoneyProperty.GetMoney());
        Assert.NotNull(Play.Find("Ball"));
        Assert.Null(Play.Find("Brick"));
        Play.Wait(5);
        Assert.NotNull(Play.Find("Brick"));
        Assert.Null(Play.Find("NewPlay"));
        // One escaped brick leaves one life; the next brick, spawned 4.6 seconds later, escapes
        // too and ends the game.
        Play.Run("offscreen Brick");
        Assert.Equal("生命剩余：1", Text("LeftLifeText"));
        Play.Wait(4.6f);
        Play.Run("offscreen Brick");
        Play.Wait(0.1f);
        Assert.NotNull(Play.Find("GameOverPanel"));
        Play.Run("click GameOverPanel Back");
        Assert.Equal("GameRoom", SceneManager.GetActiveScene().name);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void MiniGame2ThrowsTheMainBallAfterFiveSecondsAndCountsHits()
    {
        EnterGame("MiniGame2");
        Play.Wait(4.8f);
        Assert.Null(Play.Find("MainBall"));
        Play.Wait(0.3f);
        Assert.NotNull(Play.Find("MainBall"));
        Assert.Null(Play.Find("NewPlay"));
        Play.Run("mouse 540 1500");
        Assert.Equal(99, MoneyProperty.GetMoney());
        Play.Run("hit MainBall SpawnBall");
        Assert.Equal("碰撞次数：1", Text("HitTimeText"));
        Play.Run("offscreen MainBall");
        Assert.NotNull(Play.Find("GameOverPanel"));
        Play.Run("click GameOverPanel Again");
        Assert.Equal("SmallGame2", SceneManager.GetActiveScene().name);
        Assert.NotNull(Play.Find("NewPlay"));
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData("MiniGame1")]
    [InlineData("MiniGame2")]
    public void MiniGamesEndWhenTheMoneyForAShotIsGone(string button)
    {
        // With no money the first tap fires nothing, shows the poverty caution and ends the game
        // at once.
        EnterGame(button, money: 0);
        Play.Run("mouse 540 1500");
        Assert.Null(Play.Find("Ball") ?? Play.Find("SpawnBall"));
        Assert.Equal("你太穷了！", Text("CautionText"));
        Assert.NotNull(Play.Find("GameOverPanel"));
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(3)]
    public void Game1HitsLowerABricksLifeByTheBallLevel(int level)
    {
        EnterGame("MiniGame1");
        Play.Run("mouse 540 1500");
        Play.Wait(5);
        var brick = Play.Find("Brick").GetComponent<TheBrick>();
        // Life is forced to 10 so the damage equals SpawnBallLevel: level 3 leaves 7, both in the
        // field and on the label.
        brick.life = 10;
        SmallGame1Controller.SpawnBallLevel = level;
        Play.Run("hit Brick Ball");
        Assert.Equal(10 - level, brick.life);
        Assert.Equal((10 - level).ToString(), brick.Life.text);
        Assert.Empty(Engine.Errors);
    }

    // A destroyed brick scores its starting life; the 26th destroyed brick raises the ball level.
    [Fact]
    public void Game1DestroyedBrickScoresItsLifeAndLevelsUpTheBall()
    {
        EnterGame("MiniGame1");
        Play.Run("mouse 540 1500");
        Play.Wait(5);
        var brick = Play.Find("Brick");
        int life = brick.GetComponent<TheBrick>().life;
        // Setting the count to 25 makes this brick the 26th destroyed, which raises the ball level
        // to 2.
        SmallGame1Controller.brickDestroyNum = 25;
        int hits = 0;
        // Unity's null check turns true once the brick is destroyed; the count of 10 stops the
        // loop otherwise. At level 1 each hit removes one life, so hits equals the starting life.
        while (brick != null && hits < 10) { Play.Run("hit Brick Ball"); hits++; }
        Play.Wait(0.05f);
        Assert.Equal(life, hits);
        Assert.Equal("获得积分：" + life, Text("ScoreText"));
        Assert.Equal("球等级：2", Text("LevelText"));
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1000)]
    public void Game1OverShowsThisHighAndTotalScore(int high)
    {
        EnterGame("MiniGame1");
        PlayerPrefs.SetInt(SmallGame1Controller.Game1HighestScore, high);
        Play.Run("mouse 540 1500");
        Play.Wait(5);
        // Level 1000 destroys the brick in one hit, so this game's score equals its life. Two
        // escapes then end the game, the total becomes the seeded 10 plus that score, and the high
        // score keeps the larger value.
        SmallGame1Controller.SpawnBallLevel = 1000;
        int score = Play.Find("Brick").GetComponent<TheBrick>().life;
        Play.Run("hit Brick Ball");
        for (int i = 0; i < 2; i++) { Play.Wait(4.6f); Play.Run("offscreen Brick"); }
        Play.Wait(0.1f);
        Assert.Equal("本次积分：" + score, Text("ThisScore"));
        Assert.Equal("最高分：" + Math.Max(score, high), Text("HighestScore"));
        Assert.Equal("总积分：" + (10 + score), Text("AllScore"));
        Assert.Equal(10 + score, PlayerPrefs.GetInt(GameRoom.GameRoomAllScore));
        Assert.Equal(Math.Max(score, high), PlayerPrefs.GetInt(SmallGame1Controller.Game1HighestScore));
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1000)]
    public void Game2ScoresTimeTimesHitsAndKeepsTheHighScore(int high)
    {
        EnterGame("MiniGame2");
        PlayerPrefs.SetInt(SmallGame2Controller.Game2HighestScore, high);
        Play.Wait(5.1f);
        Play.Run("mouse 540 1500");
        Play.Wait(2);
        for (int i = 0; i < 3; i++) Play.Run("hit MainBall SpawnBall");
        Play.Run("offscreen MainBall");
        // The score is elapsed time times hits, truncated: for example 2.1 s × 3 hits = 6.3,
        // stored as 6.
        float time = SmallGame2Controller.TimeForThisGame;
        Assert.InRange(time, 2f, 2.3f);
        int score = (int)(time * 3);
        Assert.Equal("本次积分：" + score, Text("ThisScore"));
        Assert.Equal("最高分：" + Math.Max(score, high), Text("HighestScore"));
        Assert.Equal("总积分：" + (10 + score), Text("AllScore"));
        Assert.Equal(Math.Max(score, high), PlayerPrefs.GetInt(SmallGame2Controller.Game2HighestScore));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Game2EndedByMoneyIsScoredOnceWhenTheBallFallsAfterwards()
    {
        // Three money buys three shots: the third tap spends the last coin and ends the game. The
        // saved total is then 10 plus roughly 2 to 3 seconds times one hit.
        EnterGame("MiniGame2", money: 3);
        Play.Wait(5.1f);
        Play.Run("mouse 540 1500");
        Play.Run("hit MainBall SpawnBall");
        Play.Wait(2);
        Play.Run("mouse 540 1500");
        Play.Run("mouse 540 1500");
        Play.Wait(0.1f);
        Assert.NotNull(Play.Find("GameOverPanel"));
        int score = PlayerPrefs.GetInt(GameRoom.GameRoomAllScore);
        Assert.InRange(score, 12, 13);
        // The ball falling after that game over must not add a second score or a second panel.
        Play.Run("offscreen MainBall");
        Assert.Null(Play.Find("MainBall"));
        Assert.Equal(score, PlayerPrefs.GetInt(GameRoom.GameRoomAllScore));
        Assert.Single(Engine.Objects, g => g.name == "GameOverPanel(Clone)");
        Assert.Empty(Engine.Errors);
    }
}
