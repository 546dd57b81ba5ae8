using UnityEngine;
using Xunit;

public class RaceTests
{
    /// <summary>
    /// Names of drawn images, matched against entries in the draw list by Play.Shows and
    /// Play.Count.
    /// </summary>
    const string Wheel = "SkyRacing-play/DrivingWheel-01";
    const string Success = "SkyRacing-success/success-01";
    const string Fail = "SkyRacing-success/failed-01";

    /// <summary>
    /// Looks the car up again on each read, so it finds the new car after a restart replaces the
    /// old one.
    /// </summary>
    static Transform Car
    {
        get { return GameObject.Find("DorvotroCar").transform; }
    }

    /// <summary>
    /// Checks the Renderer's enabled flag, which shows whether an obstacle is switched on for the
    /// current track.
    /// </summary>
    static bool Visible(string name)
    {
        return Play.Find<Renderer>(name).enabled;
    }

    /// <summary>
    /// Receives the parking zone's message; entered starts at -1, so any other value proves the
    /// message arrived and carried that index.
    /// </summary>
    class Receiver : MonoBehaviour
    {
        public int entered = -1;

        void MsgEntered(int index)
        {
            entered = index;
        }
    }

    [Fact]
    public void RaceStartsWithTheCountdownAtTheTrackStart()
    {
        Play.Start("stage1");
        // Track 3 puts the car at (40,0,0) facing 120 degrees and hides Obstacle3.
        SR.currentTrack = 3;
        string log = Play.Do("wait 0.5");
        Assert.True(Play.Shows("count/count_black"));
        Assert.False(Play.Shows(Wheel));
        Assert.Equal(new Vector3(40, 0, 0).ToString(), Car.position.ToString());
        Assert.Equal(120, Car.eulerAngles.y, 3);
        Assert.False(Visible("Obstacle3"));
        Assert.True(Visible("Obstacle2") && Visible("Obstacle4"));

        // Each further second shows the next countdown image, and the banner stays up the whole
        // time.
        foreach (string image in new[] { "count/count_red1", "count/count_red2", "count/count_0(green3)" })
        {
            log += Play.Do("wait 1");
            Assert.True(Play.Shows(image));
            Assert.False(Play.Shows(Wheel));
            Assert.True(AdMobAndroid.bannerShown);
        }
        // At four seconds GO shows, the wheel and pause button appear and the banner goes away.
        // Beep1 must appear exactly three times, which is the number of split pieces minus one.
        log += Play.Do("wait 1");
        Assert.True(Play.Shows("count/SkyRacing-count-GO!003"));
        Assert.True(Play.Shows(Wheel) && Play.Shows("SkyRacing-play/bttn_pause-01"));
        Assert.False(AdMobAndroid.bannerShown);
        Assert.Equal(3, log.Split("AudioSource.Play Beep1").Length - 1);
        Assert.Contains("AudioSource.Play Beep2", log);
    }

    [Fact]
    public void PedalsAndWheelDriveTheCar()
    {
        Play.Start("stage0");
        // Pointer 1 holds the press at 1248,457, which drives the car forward along z.
        Play.Do("wait 5", "down 1248 457 1", "wait 1");
        Assert.True(Car.position.z > 3);
        // A second press dragged from 240,300 to 400,550 turns the wheel between 80 and 100
        // degrees, and the car yaws with it.
        Play.Do("down 240 300", "move 400 550", "wait 1");
        Assert.InRange(Engine.drawList.Find(d => d.name == Wheel).angle, 80, 100);
        Assert.InRange(Car.eulerAngles.y, 5, 90);

        // Releasing the wheel brings both its drawn angle and the car's steer back to zero within
        // half a second.
        Play.Do("up 400 550", "wait 0.5");
        Assert.Equal(0, Engine.drawList.Find(d => d.name == Wheel).angle);
        Assert.Equal(0, Play.Find<Car>("DorvotroCar").steer);
        // Releasing the upper press and holding 1248,630 instead makes the speed negative.
        Play.Do("up 1248 457 1", "down 1248 630", "wait 2");
        Assert.True(Play.Find<Car>("DorvotroCar").GetSpeed() < 0);
    }

    [Fact]
    public void PauseStopsTimeAndResumes()
    {
        Play.Start("stage0");
        // A tap at 1345,72 toggles pause. While paused, holding the pedal for a second leaves the
        // car where it is.
        Play.Do("wait 5", "tap 1345 72");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Shows("SkyRacing-play/BgPop") && Play.Shows("SkyRacing-play/bttn_play-01"));
        Play.Do("down 1248 457", "wait 1");
        Assert.Equal(0, Car.position.z);

        Play.Do("up 1248 457", "tap 1345 72");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Play.Shows("SkyRacing-play/BgPop"));
    }

    [Fact]
    public void FinishUnlocksTheNextTrackOrStageAndGoesOn()
    {
        // On stage 1, track 1 of 6, a finish saves stage 1 and track 2 and shows one interstitial.
        // A later Out still leaves the success screen showing.
        Play.Start("stage1");
        SR.currentStage = 1;
        SR.maxTrack = 6;
        SR.createdMain = true;
        int ads = AdMobAndroid.interstitialsShown;
        Play.Do("wait 5", "trigger DorvotroCar Finish", "wait 1");
        Assert.True(Play.Shows(Success) && !Play.Shows(Fail));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockStage"));
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockTrack"));
        Assert.Equal(ads + 1, AdMobAndroid.interstitialsShown);
        Play.Do("trigger DorvotroCar Out", "wait 1");
        Assert.True(Play.Shows(Success) && !Play.Shows(Fail));

        // A tap at 987,478 moves on to track 2, which starts at (20,0,0) facing 60 degrees.
        Play.Do("tap 987 478", "wait 0.5");
        Assert.True(Play.Shows("count/count_black"));
        Assert.Equal(new Vector3(20, 0, 0).ToString(), Car.position.ToString());
        Assert.Equal(60, Car.eulerAngles.y, 3);

        // On the last track, a finish unlocks the next stage at track 1, and the tap goes back to
        // the menu.
        SR.currentTrack = 6;
        Play.Do("wait 5", "trigger DorvotroCar Finish", "wait 1");
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockStage"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockTrack"));
        Play.Do("tap 987 478", "wait 2");
        Assert.Equal("menu", Application.loadedLevelName);
        Assert.True(Play.Shows("SkyRacing_stage/SkyRacing-stage_background_01"));
    }

    [Fact]
    public void FinishKeepsTheFurthestProgress()
    {
        // Finishing the last track of the last stage keeps 2 and 6 as they are.
        Play.Start("stage2");
        SR.currentStage = 2;
        SR.currentTrack = 6;
        SR.maxTrack = 6;
        Play.Do("wait 5", "trigger DorvotroCar Finish");
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockStage"));
        Assert.Equal(6, PlayerPrefs.GetInt("UnlockTrack"));

        // A win on an earlier track leaves the saved progress as it was.
        Play.Start("stage1");
        SR.currentStage = 1;
        SR.maxTrack = 6;
        // On its own this win would save 1 and 2. Because the saved progress is further ahead, it
        // stays unchanged.
        PlayerPrefs.SetInt("UnlockStage", 2);
        PlayerPrefs.SetInt("UnlockTrack", 3);
        Play.Do("wait 5", "trigger DorvotroCar Finish");
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockStage"));
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockTrack"));
    }

    [Fact]
    public void OutFailsOnceAndRetryRestarts()
    {
        Play.Start("stage0");
        int ads = AdMobAndroid.interstitialsShown;
        // Touching Fence does not fail the race. Only Out fails it.
        Play.Do("wait 5", "down 1248 457", "wait 1", "up 1248 457", "trigger DorvotroCar Fence", "wait 1");
        Assert.False(Play.Shows(Fail));
        Assert.Equal(ads, AdMobAndroid.interstitialsShown);

        Play.Do("trigger DorvotroCar Out", "wait 1");
        Assert.True(Play.Shows(Fail) && !Play.Shows(Success));
        Assert.Equal(ads + 1, AdMobAndroid.interstitialsShown);
        // Once failed, a Finish does not bring up success and saves no progress.
        Play.Do("trigger DorvotroCar Finish", "wait 1");
        Assert.True(Play.Shows(Fail) && !Play.Shows(Success));
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockTrack"));

        // A retry restarts track 1 at the origin and shows the banner again.
        Play.Do("tap 987 478", "wait 0.5");
        Assert.True(Play.Shows("count/count_black") && !Play.Shows(Fail));
        Assert.Equal(Vector3.zero.ToString(), Car.position.ToString());
        Assert.True(AdMobAndroid.bannerShown);
    }

    [Fact]
    public void MenuButtonGoesBackToStageSelect()
    {
        Play.Start("stage0");
        SR.createdMain = true;
        // A tap at 1237,72 opens the menu, and the two-second wait lets it load.
        Play.Do("wait 5", "tap 1237 72", "wait 2");
        Assert.Equal("menu", Application.loadedLevelName);
        Assert.True(Play.Shows("SkyRacing_stage/SkyRacing-stage_background_01"));
    }

    [Fact]
    public void ParkingZonesComeOneAfterAnother()
    {
        Play.Start("stage0");
        Play.Do("wait 5");
        ParkingZoneTrigger zone = Play.Find<ParkingZoneTrigger>("Zone1");
        zone.bSendMessage = true;
        zone.animationIndex = 7;
        zone.targetMessage = new GameObject("Target");
        Receiver target = zone.targetMessage.AddComponent<Receiver>();
        // Three wheels inside the zone are not enough. Zone2 does not appear even after half a
        // second.
        Play.Do("trigger Wheel1 Zone1", "trigger Wheel2 Zone1", "trigger Wheel3 Zone1", "wait 0.5");
        Assert.Null(GameObject.Find("Zone2"));
        // The fourth wheel sends the message right away. Zone2 appears only after more than 0.1
        // seconds but within 0.3 seconds, and it replaces Zone1.
        Play.Do("trigger Wheel4 Zone1", "wait 0.1");
        Assert.Null(GameObject.Find("Zone2"));
        Assert.Equal(7, target.entered);
        Play.Do("wait 0.2");
        Assert.NotNull(GameObject.Find("Zone2"));
        Assert.Null(GameObject.Find("Zone1"));

        // Zone2 is turned 90 degrees from the car: it counts only once the car is turned within 90.
        for (int i = 1; i <= 4; i++)
            Play.Do("trigger Wheel" + i + " Zone2");
        Play.Do("wait 0.5");
        Assert.Null(GameObject.Find("Zone3"));
        // A yaw of 10 degrees puts the car within 90 degrees of Zone2, so the wheels already
        // inside it now count.
        Car.rotation = Quaternion.Euler(0, 10, 0);
        Play.Do("wait 0.5");
        Assert.NotNull(GameObject.Find("Zone3"));

        ParkingTrigger parking = Play.Find<ParkingTrigger>("Parking");
        parking.randomParkingZone = true;
        // A random restart leaves exactly one zone active.
        parking.Restart();
        Assert.Single(Engine.objects.FindAll(o => o.name.StartsWith("Zone") && o.activeInHierarchy));
    }

    [Fact]
    public void CameraFollowsTheCarAndPans()
    {
        Play.Start("stage0");
        Play.Do("wait 2");
        Transform camera = GameObject.Find("Main Camera").transform;
        // Two seconds after the start, the camera sits 7.2 units from the car.
        Assert.Equal(7.2f, (camera.position - Car.position).magnitude, 3);

        SmoothFollow follow = camera.GetComponent<SmoothFollow>();
        // A horizontal drag of 60 turns the camera to a yaw of 10. A vertical drag of 1000 either
        // way settles the angle at 80 upward or 20 downward.
        follow.DragStart(new Vector2(0, 0));
        follow.Drag(new Vector2(60, 1000));
        Play.Do("wait 2");
        Assert.Equal(80, follow.angle);
        Assert.Equal(10, camera.eulerAngles.y, 1);
        follow.Drag(new Vector2(60, -1000));
        Assert.Equal(20, follow.angle);
    }

    [Fact]
    public void KeyboardDrivesTheCarOnceItsFlagsAreSet()
    {
        Play.Start("stage0");
        Play.Do("wait 5");
        CarController controller = Play.Find<CarController>("DorvotroCar");
        // Both flags are set before the axes are given values. Vertical 0.3 then moves the car
        // forward and Horizontal 0.5 yaws it between 1 and 180 degrees.
        controller.useKeyborkd = true;
        controller.useKeyHandler = true;
        Engine.axes["Vertical"] = 0.3f;
        Engine.axes["Horizontal"] = 0.5f;
        Play.Do("wait 1");
        Assert.True(Car.position.z > 1);
        Assert.InRange(Car.eulerAngles.y, 1, 180);
    }
}
