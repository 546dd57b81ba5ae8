/*
 * Plays scenes end to end through Play: Start loads a level, and Do runs scripted "wait", "tap x
 * y" and "key" steps and returns the log. Shows and Count check what is drawn on screen, and
 * PlayerPrefs unlocks stages and tracks before the screens are opened.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    const string Main = "SkyRacing-main/background_main-001";
    const string Stages = "SkyRacing_stage/SkyRacing-stage_background_01";

    [Fact]
    public void StartShowsTheMainScreenWithOrWithoutTheBanner()
    {
        Play.Start("menu");
        Play.Do("wait 2");
        Assert.True(Play.Shows(Main));
        Assert.True(Play.Shows("SkyRacing-main/bttn_start-01"));
        Assert.True(Play.Shows(Play.Url("banner.png")));
        Assert.True(Play.Shows("Ver. 1.0.8"));

        // Starting without a config shows the main screen but no banner.
        Play.Start("menu", config: null);
        Play.Do("wait 2");
        Assert.True(Play.Shows(Main));
        Assert.False(Play.Shows(Play.Url("banner.png")));
    }

    [Fact]
    public void MainScreenButtonsOpenTheirPages()
    {
        Play.Start("menu");
        // Taps at x 180 and 400 open the two linked pages; the tap at 720 opens stage select,
        // after which the same tap at 180 opens nothing.
        string log = Play.Do("wait 2", "tap 180 600", "tap 400 600");
        Assert.Contains("OpenURL http://www.facebook.com/example-studio-page", log);
        Assert.Contains("OpenURL http://example.com/link", log);

        Play.Do("tap 720 600", "wait 1");
        Assert.True(Play.Shows(Stages));
        Assert.False(Play.Shows(Main));
        Assert.DoesNotContain("OpenURL", Play.Do("tap 180 600", "wait 1"));
    }

    [Fact]
    public void StageSelectOpensUnlockedStagesAndGoesBack()
    {
        Play.Start("menu");
        // With UnlockStage at 1, two of the three stages show the lock image.
        PlayerPrefs.SetInt("UnlockStage", 1);
        Play.Do("wait 2", "tap 720 600", "wait 1");
        Assert.Equal(2, Play.Count("SkyRacing_stage/SkyRacing-stage_locker"));
        Assert.True(AdMobAndroid.bannerShown);

        Play.Do("tap 281 360", "wait 1");
        Assert.True(Play.Shows("SkyRacing_track-license/track_background(license)-01"));
        Assert.True(AdMobAndroid.bannerShown);
        // The tap at (260, 116) goes back one screen.
        Play.Do("tap 260 116", "wait 1", "tap 573 360", "wait 1");
        Assert.True(Play.Shows("SkyRacing-track/track_background-02"));
        Play.Do("tap 260 116", "wait 1", "tap 865 360", "wait 1");
        Assert.True(Play.Shows(Stages));

        Play.Do("tap 260 116", "wait 1");
        Assert.True(Play.Shows(Main));
        Assert.False(AdMobAndroid.bannerShown);
    }

    [Fact]
    public void TrackSelectLoadsUnlockedTracksAndGoesBack()
    {
        Play.Start("menu");
        PlayerPrefs.SetInt("UnlockStage", 2);
        PlayerPrefs.SetInt("UnlockTrack", 2);
        // With UnlockTrack at 2, the first stage's tracks show no locks, while stage 2 shows four
        // locked tracks.
        Play.Do("wait 2", "tap 720 600", "wait 1", "tap 573 360", "wait 1");
        Assert.Equal(0, Play.Count("SkyRacing-track/locker-01"));
        Play.Do("tap 260 116", "wait 1", "tap 865 360", "wait 1");
        Assert.True(Play.Shows("SkyRacing-track/track02_background001"));
        Assert.Equal(4, Play.Count("SkyRacing-track/locker-01"));

        // Tapping a locked track keeps the menu level loaded.
        Play.Do("tap 978 305", "wait 1");
        Assert.Equal("menu", Application.loadedLevelName);
        Play.Do("tap 260 116", "wait 1");
        Assert.True(Play.Shows(Stages));

        // Choosing a track shows the loading screen first, then loads that stage's level and
        // records the track.
        Play.Do("tap 865 360", "wait 1", "tap 404 457");
        Assert.True(Play.Shows("SkyRacing-main/LoadingBG"));
        Play.Do("wait 0.1");
        Assert.Equal("stage2", Application.loadedLevelName);
        Assert.Equal(2, SR.currentTrack);
    }

    [Fact]
    public void EscapeQuitsFromTheMenuAndARace()
    {
        Play.Start("menu");
        Play.Do("wait 0.1", "key Escape");
        Assert.True(Engine.quit);

        Play.Start("stage0");
        Play.Do("wait 0.1", "key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void SRFindsItsObjectsOnceTheyAreThere()
    {
        // Before any scene exists the SR lookups give null; once the menu runs, they return those
        // exact components.
        Engine.Reset();
        Assert.Null(SR.Config);
        Assert.Null(SR.Updater);
        Assert.Null(SR.AdMobManager);

        Play.Start("menu");
        Play.Do("wait 0.1");
        Assert.Same(Play.Find<Config>("UpdateManager"), SR.Config);
        Assert.Same(Play.Find<Updater>("UpdateManager"), SR.Updater);
        Assert.Same(Play.Find<AdMobManager>("AdMobPlugin"), SR.AdMobManager);
    }
}
