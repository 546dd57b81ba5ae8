/*
 * Runs the racing HUD on a DFElement tree. Start assembles the driving controls, the result panel
 * and the countdown overlay under one root; Update feeds touches to the tree and OnGUI redraws it
 * with the current scale. Callbacks set the car's steering and throttle, pause through
 * Time.timeScale, and restart or leave the track. Countdown reschedules itself each second to step
 * the start sequence, and state keeps ShowSuccess and ShowFail from acting twice in one round.
 * Progress is saved in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class GameGUI : MonoBehaviour
{
    public float aps;
    public GameObject smPrefab;

    enum State
    {
        Play    ,
        Result  ,        
    }

    string debugText = string.Empty;    
    
    DFElement view;
    DFElement eController = null;
    DFElement pStopBackGround;
    DFCircleButton imgHandler = null;

    DFElement eResultView = null;
    DFElement eSuccess = null;
    DFElement eFail = null;
    DFElement btStage = null;
    DFElement btNext = null;
    DFElement btRetry = null;    
    DFElement eTimeBG = null;

    DFElement eCountdown = null;
    DFElement eGo = null;
    DFElement imgCountdownBG;

    DFToggleButton ePlay;

    /// <summary>
    /// Result once a success or fail panel is up; only Retry sets it back to Play.
    /// </summary>
    State state = State.Play;

    /// <summary>
    /// Step of the start sequence: 0 to 3 show the counts and GO, and 4 ends it and resets to 0.
    /// </summary>
    int countdown = 0;
    bool isAccDown = false;

    bool isCountDown = true;

    /// <summary>
    /// Needs the object named SceneManager, which Start creates when it is missing. Adds the
    /// scene's view to the root so it is drawn and gets touches.
    /// </summary>
    public void LoadScene(string name)
    {
        GameObject go = GameObject.Find("SceneManager");
        if (go == null)
        {
            return;
        }

        SceneManager scene = go.GetComponent<SceneManager>();
        if (scene != null)
        {
            scene.LoadScene(name);
            view.Add(scene.GetView());
        }
    }

    Car GetCar()
    {
        GameObject go = GameObject.Find("DorvotroCar");
        if (go == null)
        {
            return null;
        }

        return go.GetComponent<Car>();
    }

    void DownHandler(DFElement e)
    {
        Debug.Log("DownHandler");
    }

    void UpHandler(DFElement e)
    {
        Debug.Log("UpHandler");
    }

    void moveHandler(DFElement e)
    {
        Debug.Log("moveHandler");
    }

    void ChangedAngle(float angle)
    {
        Car car = GetCar();

        if (car != null)
        {
            // Linear mapping: 90 degrees gives 0.075 and a full turn 0.3.
            car.steer = (angle / 360) * 0.3f;
        }
    }

    void DownAcc(DFElement e)
    {
        Debug.Log("DownAcc");
        // Throttle 1 drives forward and -1 brakes or reverses; every release handler sets it back
        // to 0.
        GetCar().throttle = 1.0f;
    }

    void UpAcc(DFElement e)
    {
        Debug.Log("UpAcc : " + GetCar());
        GetCar().throttle = 0.0f;
    }

    void DownBrake(DFElement e)
    {
        Debug.Log("DownBrake");
        GetCar().throttle = -1.0f;
    }

    void UpBrake(DFElement e)
    {
        Debug.Log("UpBrake");
        GetCar().throttle = 0.0f;
    }

    void ClickedRetry(DFElement e)
    {
        GameManager game = GetComponent<GameManager>();
        if (game != null)
        {
            game.Retry();
            Retry();
        }
    }

    void ClickedNext(DFElement e)
    {
		// ShowSuccess has already advanced currentTrack, so passing maxTrack means the stage's
		// last track was won. The menu then loads instead of another round.
		if(SR.maxTrack < SR.currentTrack)
		{//max track
			LoadScene("menu");
			return;
		}
		
        GameManager game = GetComponent<GameManager>();
        if (game != null)
        {
            game.Retry();
            Retry();
        }
    }

    void ClickedMenu(DFElement e)
    {
        Debug.Log("ClickedMenu");
		
        Time.timeScale = 1.0f;
        LoadScene("menu");
    }

    void ClieckedPlay(DFElement e)
    {
        // Runs after the toggle flips. Enabled means play resumed, so time runs and the overlay
        // hides; disabled freezes time and shows the overlay.
        DFToggleButton button = (DFToggleButton)e;
        if (button.enabled)
        {
            Time.timeScale = 1.0f;
            pStopBackGround.Show(false);
        }
        else
        {
            Time.timeScale = 0.0f;
            pStopBackGround.Show(true);
        }
    }

    /// <summary>
    /// Resets the round and restarts the start sequence from the black count image. It needs
    /// countdown at 0, where Countdown leaves it when it finishes.
    /// </summary>
    void Retry()
    {
        ePlay.enabled = true;
        imgHandler.ChangeAngle(0);
        HideResult();
		
        StartCoroutine(Countdown());
        imgCountdownBG.Show(true);
        eCountdown.ChangeImage("count/count_black");

        pStopBackGround.Show(false);
        isAccDown = false;
        state = State.Play;
        Time.timeScale = 1.0f;
        GoogleAnalyticsPlayLog();
    }

    public void HideResult()
    {
        eController.Show();
        eResultView.Show(false);
    }

    public void ShowSuccess()
    {
        print("ShowSuccess");
        debugText = "success";
        if (state != State.Play)
        {
            return;
        }

        state = State.Result;
        eController.Show(false);
        eResultView.Show();
        eSuccess.Show();
        eFail.Show(false);
        btStage.Show();
        btNext.Show();
        btRetry.Show(false);
        
        eTimeBG.Show();

        // Advances on every success, before the saved progress is compared with it.
        SR.currentTrack++;

        // Only a win past the saved stage and track moves the saved progress on.
        if (PlayerPrefs.GetInt("UnlockStage") < SR.currentStage || (PlayerPrefs.GetInt("UnlockStage") == SR.currentStage && PlayerPrefs.GetInt("UnlockTrack") < SR.currentTrack))
        {
            // Example: saved (1, 2) and a win on stage 1 track 2 make currentTrack 3, so the check
            // passes and, if maxTrack is at least 3, (1, 3) is saved. Winning a stage's last track
            // unlocks track 1 of the next stage, or on the last stage stores maxTrack. GetInt
            // gives 0 for a key never saved, so a fresh start compares against stage 0, track 0.
            if (SR.maxTrack < SR.currentTrack)
            {
                if (SR.MaxStage <= SR.currentStage)
                {
                    PlayerPrefs.SetInt("UnlockStage", SR.MaxStage);
                    PlayerPrefs.SetInt("UnlockTrack", SR.currentTrack - 1);
                }
                else
                {
                    PlayerPrefs.SetInt("UnlockStage", SR.currentStage + 1);
                    PlayerPrefs.SetInt("UnlockTrack", 1);
                }
            }
            else
            {
                PlayerPrefs.SetInt("UnlockStage", SR.currentStage);
                PlayerPrefs.SetInt("UnlockTrack", SR.currentTrack);
            }
        }

        debugText = "success 2";

        GoogleAnalytics.instance.LogScreen("" + Application.loadedLevelName + " - Success");
    }

    public void ShowFail()
    {
        if (state != State.Play)
        {
            return;
        }

        state = State.Result;
        eController.Show(false);
        eResultView.Show();
        eSuccess.Show(false);
        eFail.Show();
        btStage.Show();
        // Next and Retry share one rect, so exactly one of them shows on the panel.
        btNext.Show(false);
        btRetry.Show();

        eTimeBG.Show();

        GoogleAnalytics.instance.LogScreen("" + Application.loadedLevelName + " - Fail");
    }

    void Start()
    {
        // -1 is SleepTimeout.NeverSleep, keeping the screen on during play.
        Screen.sleepTimeout = -1;

        DFGUI.Init(new Vector2(1424, 800), DFGUI.FixedType.Vertical);

        // ToAbsolute turns the screen size into design units, so the root and controller cover the
        // whole screen at any size.
        view = new DFElement(DFGUI.LayOut.LeftTop, DFGUI.ToAbsolute(new Rect(0, 0, Screen.width, Screen.height)), string.Empty);

        eController = view.Add(new DFElement(DFGUI.LayOut.LeftTop, DFGUI.ToAbsolute(new Rect(0, 0, Screen.width, Screen.height)), string.Empty));

        // LeftBottom measures from the bottom edge: in an 800-unit-high root the wheel's top sits
        // at 800 - 337 - 81 = 382.
        imgHandler = (DFCircleButton)eController.Add(new DFCircleButton(DFGUI.LayOut.LeftBottom, new Rect(72, 81, 337, 337), 300, "SkyRacing-play/DrivingWheel-01", DownHandler, UpHandler, moveHandler));
        imgHandler.SetChangedAngle(ChangedAngle);
        imgHandler.ChangeAPS(aps);

        eController.Add(new AccButton(DFGUI.LayOut.RightBottom, new Rect(86, 262, 179, 162), "SkyRacing-play/bttn_forward-01", DownAcc, UpAcc));
        eController.Add(new AccButton(DFGUI.LayOut.RightBottom, new Rect(86, 89, 179, 162), "SkyRacing-play/bttn_backward-01", DownBrake, UpBrake));

        // The overlay is a full-screen DFImage added after the wheel and pedals but before the
        // three top buttons. While shown it swallows touches to the wheel and pedals, and retry,
        // menu and pause stay usable.
        pStopBackGround = eController.Add(new DFImage(DFGUI.LayOut.RightTop, new Rect(0, 0, 1424, 800), "SkyRacing-play/BgPop"));
        pStopBackGround.Show(false);

        eController.Add(new DFImage(DFGUI.LayOut.RightTop, new Rect(249, 27, 91, 90), "SkyRacing-play/bttn_retry-01", ClickedRetry));
        eController.Add(new DFImage(DFGUI.LayOut.RightTop, new Rect(141, 27, 91, 90), "SkyRacing-play/bttn_stage-01", ClickedMenu));
        ePlay = (DFToggleButton)eController.Add(new DFToggleButton(DFGUI.LayOut.RightTop, new Rect(33, 27, 91, 90), "SkyRacing-play/bttn_pause-01", "SkyRacing-play/bttn_play-01", ClieckedPlay));

        eResultView = new DFImage(DFGUI.LayOut.CenterTop, DFGUI.ToAbsolute(new Rect(0, 0, Screen.width, Screen.height)), "SkyRacing-success/black background-03");
        eResultView.ShowDebug();
        view.Add(eResultView);

        eSuccess = eResultView.Add(new DFElement(DFGUI.LayOut.CenterTop, new Rect(0, 247, 783, 169), "SkyRacing-success/success-01"));
        eFail = eResultView.Add(new DFElement(DFGUI.LayOut.CenterTop, new Rect(0, 247, 602, 158), "SkyRacing-success/failed-01"));

        btStage = eResultView.Add(new DFImage(DFGUI.LayOut.CenterTop, new Rect(-302, 436, 253, 87), "SkyRacing-success/bttn_stage-01", ClickedMenu));
        btNext = eResultView.Add(new DFImage(DFGUI.LayOut.CenterTop, new Rect(275, 437, 241, 83), "SkyRacing-success/bttn_next-01", ClickedNext));
        btRetry = eResultView.Add(new DFImage(DFGUI.LayOut.CenterTop, new Rect(275, 437, 241, 83), "SkyRacing-success/bttn_retry-01", ClickedRetry));

        eTimeBG = eResultView.Add(new DFElement(DFGUI.LayOut.CenterTop, new Rect(-12, 445, 462, 67), "SkyRacing-success/bar_time record-02"));



        //countdowning

        imgCountdownBG = new DFElement(DFGUI.LayOut.CenterTop, DFGUI.ToAbsolute(new Rect(0, 0, Screen.width, Screen.height)), string.Empty);
        imgCountdownBG.name = "countdownBG";
        view.Add(imgCountdownBG);

        // The count image sits inside imgCountdownBG and hides with it. GO is a separate root
        // child, so it can stay visible after the background goes.
        eCountdown = new DFElement(DFGUI.LayOut.CenterTop, new Rect(0, 140, 475, 166), "count/count_black");
        imgCountdownBG.Add(eCountdown);

        eGo = new DFElement(DFGUI.LayOut.CenterTop, new Rect(16, 155, 411, 168), "count/SkyRacing-count-GO!003");
        view.Add(eGo);
        eGo.Show(false);

        GameManager game = GetComponent<GameManager>();
        if (game != null)
        {
            game.Retry();
        }

        HideResult();

        // The name lets LoadScene find it by lookup.
        GameObject manager = GameObject.Find("SceneManager");
        if (manager == null)
        {
            GameObject sm = (GameObject)Instantiate(smPrefab);
            sm.name = "SceneManager";
        }

        StartCoroutine(Countdown());		
		
        GoogleAnalyticsPlayLog();
    }

    /// <summary>
    /// Each call waits one second of scaled time, so a pause with timeScale 0 stalls it, then acts
    /// on countdown and starts the next call. From 0 it shows red1, red2 and green3 a second apart
    /// with beeps. At 3 it hides the background and shows the controls and GO; at 4 it hides GO and
    /// stops, about five seconds in all.
    /// </summary>
    IEnumerator Countdown()
    {
        if(0 == countdown)
        {
            eController.Show(false);
        }
       
        yield return new WaitForSeconds(1);

        Debug.Log("countDown = " + countdown);
        
        if (3 == countdown)
        {
            imgCountdownBG.Show(false);
            eController.Show();

            if (isAccDown)
            {
                DownAcc(null);
            }

            eGo.Show();

            GameObject go = GameObject.Find("Beep2");
            if (go != null)
            {
                go.audio.Play();
            }

			AdMobManager.Hide();
        }
        else if (0 <= countdown && countdown < 3)
        {
            GameObject go = GameObject.Find("Beep1");
            if (go != null)
            {
                go.audio.Play();
            }

            isCountDown = true;            
        }
        else if (4 <= countdown)
        {
            eController.Show();
            isCountDown = false;
            eGo.Show(false);

            countdown = 0;
            yield break;
        }

        if(countdown < 3)
        {
            string[] names = {"count/count_red1","count/count_red2","count/count_0(green3)"};
            eCountdown.ChangeImage(names[countdown]);
        }

        countdown++;
        StartCoroutine(Countdown());
    }

    void Update()
    {        
        // For Android
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
            return;
        }

        if (0 < DFInput.GetCount())
        {
            DFTouch t = DFInput.GetTouch(0);
            if (t.phase == DFTouch.TouchPhase.Began)
            {
                debugText = t.position.ToString() + Input.GetTouch(0).position.ToString()  + DFGUI.posGUI.ToString() + DFGUI.scale.ToString();
            }
        }
        // Topmost elements get touches first through the reverse walk in DFElement.Update.
        view.Update();
    }

    void OnGUI()
    {  
        // Recomputing the scale on every GUI event keeps it matched to the current screen.
        // GUI.matrix must be set before Draw so design-unit rects are scaled.
        DFGUI.Init(new Vector2(1424, 800), DFGUI.FixedType.Vertical);

        GUI.matrix = DFGUI.mat;
        view.Draw();
    }

    void GoogleAnalyticsPlayLog()
    {
        GoogleAnalytics.instance.LogScreen("" + Application.loadedLevelName + " - PLAY");
    }
}
