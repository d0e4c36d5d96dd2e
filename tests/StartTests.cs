using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    [Fact]
    public void StartPlaysTheIntroOnceThenLoadsTheLastScene()
    {
        // A count of 1 makes the intro video play.
        Prepare.playStartNum = 1;
        Play.Start();
        Assert.True(Play.Find("StartVideo").GetComponent<UnityEngine.Video.VideoPlayer>().isPlaying);
        // The intro runs for about three seconds, then Prepare hands over to BadHome.
        Play.Wait(2.9f);
        Assert.Equal("Prepare", SceneManager.GetActiveScene().name);
        Play.Wait(0.2f);
        Assert.Equal("BadHome", SceneManager.GetActiveScene().name);
        Assert.Equal("BadHome", PlayerPrefs.GetString("HomeModel"));
        Assert.Equal("BadHome", PlayerPrefs.GetString("LastGameScene"));
        Assert.Empty(Engine.Errors);
    }
}
