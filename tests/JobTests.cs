// One test a job, named after it, through the example's scenes. One class, so
// the tests run one at a time: the engine's state is global.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Program;

/// <summary>
/// Start makes fresh scene objects on each call, but Time, AudioListener, the AdsManager fields and
/// the PlayerPrefs file carry over from test to test.
/// </summary>
public class JobTests
{
    static AdsManager Ads => AdsManager.Instance;

    static string Menu(int missionCheck = 1)
    {
        // Written before Start so the freshly built menu sees it. Six seconds of waiting is what
        // LoadingScreen shows it takes to reach MainPanel.
        PlayerPrefs.SetInt("MissionCheck", missionCheck);
        Start();
        return Run("wait 6");
    }

    static string Play(int control = 0)
    {
        PlayerPrefs.SetInt("Control", control);
        Menu();
        // Called while the main panel shows, since Run finds the method on whichever script
        // declares it, whatever panel is shown.
        return Run("OnLevelSelect 2");
    }

    [Fact]
    public void LoadingScreen()
    {
        // Each wait now adds a thousandth of its seconds to game time.
        Time.timeScale = 0.001f;
        // Cleared because the shared AdsManager keeps its last ad from earlier tests.
        Ads.fullScreenAd = null;
        Start();
        Assert.True(Ads.nativeAd);
        Assert.StartsWith("Loading", Run("wait 5"));
        Assert.Null(Ads.fullScreenAd);
        Assert.Contains("shown: MainPanel |", Run("wait 1"));
        Assert.Equal("interstitial", Ads.fullScreenAd);
    }

    [Fact]
    public void MainMenuOpening()
    {
        // Each pref goes in before its Menu call so the new menu scene sees it.
        PlayerPrefs.SetInt("Level", 2);
        Menu(0);
        Assert.Equal(0, PlayerPrefs.GetInt("MissionCheck"));
        PlayerPrefs.SetInt("Level", 1);
        AudioListener.volume = 0;
        Assert.Contains("open levels: 1 |", Menu(0));
        Assert.Equal(1, PlayerPrefs.GetInt("MissionCheck"));
        Assert.Equal(1, AudioListener.volume);
        Assert.Contains("open levels: 1 2 3 |", Menu(3));
    }

    [Fact]
    public void MenuNavigation()
    {
        Menu();
        // Cleared so the next assertion sees only what OnClicPlay sets.
        Ads.banner = null;
        Assert.Contains("shown: LevelPanel |", Run("OnClicPlay"));
        Assert.Equal((false, "banner at top"), (Ads.nativeAd, Ads.banner));
        Assert.Contains("shown: MainPanel |", Run("OnClickLevelBack"));
        Assert.Equal((true, null), (Ads.nativeAd, Ads.banner));
        Assert.Contains("shown: SettingPanel Steering |", Run("OnClickSettings"));
        // Restarts the menu so onExit begins from a fresh MainPanel.
        Menu();
        Assert.Contains("shown: QuitPanel |", Run("onExit"));
        Assert.Contains("shown: MainPanel |", Run("OnClickNo"));
        Run("onExit");
        Run("OnClickYes");
        // isQuitting has no public reset, so it stays true for later tests. They call Start and
        // Run directly and never read it.
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void LevelChoice()
    {
        Menu();
        Run("OnClicPlay");
        Assert.StartsWith("GamePlay", Run("OnLevelSelect 3"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
        Assert.Equal("smart banner at top", Ads.banner);
    }

    [Fact]
    public void ControlChoice()
    {
        Menu();
        // Each OnControlSelect moves the shown option one step, from Steering to Touch to Tilt and
        // back, and OnOk is expected to save 1, 2 and 0.
        foreach (var (shown, control) in new[] { ("Touch", 1), ("Tilt", 2), ("Steering", 0) })
        {
            Run("OnClickSettings");
            Assert.Contains("SettingPanel " + shown + " |", Run("OnControlSelect"));
            Assert.Contains("shown: MainPanel |", Run("OnOk"));
            Assert.Equal(control, PlayerPrefs.GetInt("Control"));
        }
    }

    [Fact]
    public void ControlInGameplay()
    {
        Assert.EndsWith("wheel True, tilt False", Play(0));
        Assert.EndsWith("wheel False, tilt False", Play(1));
        Assert.EndsWith("wheel False, tilt True", Play(2));
        // A Control value of 7 is expected to steer as tilt does.
        Assert.EndsWith("wheel False, tilt True", Play(7));
    }

    [Fact]
    public void PauseAndResume()
    {
        Play();
        Assert.Contains("shown: PlayUI LevelPausePanel | time scale 0.001 |", Run("OnPauseButton"));
        Assert.Equal(("Unity/Heyzap/AdMob", true, null), (Ads.fullScreenAd, Ads.nativeAd, Ads.banner));
        // Hides PlayUI so the next status proves that OnResumeButton shows it again.
        Run("PlayUI off");
        Assert.Contains("shown: PlayUI | time scale 1 |", Run("OnResumeButton"));
        Assert.Equal((false, "smart banner at top"), (Ads.nativeAd, Ads.banner));
    }

    [Fact]
    public void Retry()
    {
        Play();
        Run("OnPauseButton");
        // Cleared so the assertion sees the banner that the retry brings.
        Ads.banner = null;
        Assert.Contains("shown: PlayUI | time scale 1 |", Run("OnRetryButton"));
        Assert.Equal("smart banner at top", Ads.banner);
    }

    [Fact]
    public void Home()
    {
        Play();
        Assert.StartsWith("Loading", Run("OnHomeButton"));
        Assert.StartsWith("MainMenu", Run("wait 6"));
    }

    [Fact]
    public void Next()
    {
        Play();
        Run("OnPauseButton");
        Assert.Contains("shown: LevelPanel | open levels: 1 | time scale 1 |", Run("OnClickNext"));
        // A fresh start after Next is expected to open on MainPanel again.
        Assert.Contains("shown: MainPanel |", Menu());
    }

    [Fact]
    public void LevelFailedPanel()
    {
        Play();
        // Toggling the panel sends OnEnable and OnDisable to its Failed script, and the ad
        // expectations follow those calls.
        Run("LevelFailedPanel on");
        Assert.Equal(("Heyzap/Unity/AdMob", true, null), (Ads.fullScreenAd, Ads.nativeAd, Ads.banner));
        Run("LevelFailedPanel off");
        Assert.False(Ads.nativeAd);
        Run("LevelFailedPanel on");
        Run("OnRetryButton");
        Assert.False(Ads.nativeAd);
    }

    [Fact]
    public void SoundToggle()
    {
        // 0 is expected to mean sound on. Each SoundOnOffSprite flips the pref, the sprite and the
        // paused state that Status prints as sound off or on.
        PlayerPrefs.SetInt("SoundOnOrOff", 0);
        Menu();
        var sound = GameObject.Find("Sound").GetComponent<Sound>();
        var image = sound.soundButton.GetComponent<Image>();
        Assert.Same(sound.soundOn, image.sprite);
        Assert.Contains("sound off", Run("SoundOnOffSprite"));
        Assert.Equal((sound.SoundOf, 1), (image.sprite, PlayerPrefs.GetInt("SoundOnOrOff")));
        Assert.Contains("sound on", Run("SoundOnOffSprite"));
        Assert.Equal((sound.soundOn, 0), (image.sprite, PlayerPrefs.GetInt("SoundOnOrOff")));
        Run("SoundOnOffSprite");
        // The third toggle leaves the pref at 1, so the rebuilt menu should start with sound off
        // and the SoundOf sprite.
        Assert.Contains("sound off", Menu());
        Assert.Same(GameObject.Find("Sound").GetComponent<Sound>().SoundOf, GameObject.Find("SoundButton").GetComponent<Image>().sprite);
    }

    [Fact]
    public void StoreLinks()
    {
        var output = new StringWriter();
        // Captures the stub's OpenURL lines. The writer stays as console output for the rest of
        // the run.
        Console.SetOut(output);
        Menu();
        Run("MoreUs");
        Run("RateUs");
        Assert.Matches("OpenURL .*/store/apps/dev\\?id=.*\nOpenURL .*/store/apps/details\\?id=", output.ToString());
    }
}
