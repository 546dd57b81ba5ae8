/*
 * Menu controller that owns the root screen element and swaps views in it. Start launches the
 * Updater coroutine, sets the 1424x800 reference layout, creates the screen and makes sure a
 * SceneManager object exists; when the update finishes, FinishedUpdate picks the first view.
 * ChangeState records the new state at once, toggles the ad banner, and starts SetState, which
 * after 0.1 s removes every view and adds the one for that state. Update routes touches into the
 * tree and OnGUI draws it.
 */
using UnityEngine;
using System.Collections;

public class SRMainGUI : MonoBehaviour
{
	public AdMobManager adMob;

	public GameObject smPrefab;

	private DFElement 	screen;

	public View			trackView;

	public View			mainView;

	public View			stageView;

	public View[]		trackViews;

	//--------------------------------------------------------------------------
	public enum State
	{
		None = 0,
		Main = 1,
		Track = 2,
		Stage = 3,
	}

	private State		state = State.None;

	public bool			showDebug = false;

	private string 		version = "1.0.8";

	//--------------------------------------------------------------------------
	public string 		debugText = "Test";

	//--------------------------------------------------------------------------
	public void ChangeState( State state )
	{
		// Asking for the current state does nothing, so no second SetState coroutine or banner
		// call is made.
		if ( this.state == state )
			return;

		State oldState = this.state;

		this.state = state;
		StartCoroutine( SetState( state ) );

		// The banner shows only in Stage and Track. Main to Stage calls Show, Stage to Track calls
		// neither, and Track to Main calls Hide.
		if ( ( !IsShowAdMobState ( oldState ) ) && IsShowAdMobState( state ) )
		{
			AdMobManager.Show();
		}
		else if ( ( IsShowAdMobState ( oldState ) ) && ( !IsShowAdMobState ( state ) ) )
		{
			AdMobManager.Hide();
		}
	}

	//--------------------------------------------------------------------------
	bool IsShowAdMobState( State s )
	{
		return s == State.Stage || s == State.Track;
	}

	//--------------------------------------------------------------------------
	public void LoadScene( string name )
	{
		GameObject sm = GameObject.Find( "SceneManager" );
		if ( sm == null )
			return;

		SceneManager sceneManager = sm.GetComponent<SceneManager>();
		if ( sceneManager != null )
		{
			sceneManager.LoadScene( name , LoadedScene );

			screen.Add( sceneManager.GetView() );
		}
	}

	//--------------------------------------------------------------------------
	private void LoadedScene()
	{}

	//--------------------------------------------------------------------------
	private IEnumerator SetState( State state )
	{
		yield return new WaitForSeconds( 0.1f );

		// Every view is removed, not only the old one. View.Remove clears the cached tree, so the
		// next GetView builds it anew and rereads unlock progress.
		mainView.Remove();
		stageView.Remove();
		// Each entry of trackViews must be a TrackView, because the foreach casts every element to
		// that type.
		foreach ( TrackView tv in trackViews )
		{
			tv.Remove();
		}

		switch ( state )
		{
		case State.Main:
			screen.Add( mainView.GetView() );
			break;
		case State.Stage:
			screen.Add( stageView.GetView() );
			break;
		case State.Track:
			// The track list is chosen by SR.currentStage. StageView sets it just after calling
			// ChangeState, which still happens before this point thanks to the 0.1 s wait. An
			// index past the array leaves the screen empty.
			if ( SR.currentStage < trackViews.Length )
			{
				screen.Add( trackViews[SR.currentStage].GetView() );
			}
			break;
		}

		if ( state == State.Main )
		{
			GoogleAnalytics.instance.LogScreen( Application.loadedLevelName + " - " + state );
		}
	}

	//--------------------------------------------------------------------------
	public void FinishedUpdate()
	{
		print( "FinishedUpdate" );

		// The first finished update opens the main view; later ones, once SR.createdMain is set,
		// go straight to the stage list.
		if ( SR.createdMain )
		{
			ChangeState( State.Stage );
		}
		else
		{
			ChangeState( State.Main );
		}

		SR.createdMain = true;
	}	

	//--------------------------------------------------------------------------
	private void Start()
	{
		GameObject update = GameObject.Find( "UpdateManager" );
		if ( update != null )
		{
			Updater updater = update.GetComponent<Updater>();
			if ( updater != null )
			{
				StartCoroutine( updater.StartUpdate( FinishedUpdate ) );
			}
		}

		DFGUI.Init( new Vector2( 1424, 800 ), DFGUI.FixedType.Vertical );
		screen = new DFElement( DFGUI.LayOut.LeftTop, DFGUI.ToAbsolute( new Rect( 0, 0, Screen.width, Screen.height ) ), string.Empty );
		mainView	= GetComponent<MainView>();
		trackView	= GetComponent<TrackView>();
		stageView	= GetComponent<StageView>();

		GameObject sceneManager = GameObject.Find( "SceneManager" );
		if ( sceneManager == null )
		{
			GameObject sm = (GameObject) GameObject.Instantiate( smPrefab );
			sm.name = "SceneManager";
		}
	}

	//--------------------------------------------------------------------------
	public void LoadedScene( string error )
	{
		LoadScene( "menu1" );
		Debug.Log( "LoadedScene : " + error );
	}
	
	//--------------------------------------------------------------------------
	private void DownloadedScene( string error )
	{
		Debug.Log( error );
		AssetBundleManager assetBundle = GetComponent<AssetBundleManager>();
		if ( assetBundle != null )
		{
			StartCoroutine( assetBundle.LoadAssetBundle( "Android_menu1" , LoadedScene ) );
		}
	}

	//--------------------------------------------------------------------------
	private void Update()
	{
		if ( Input.GetKey(KeyCode.Escape) ) 
		{
			Application.Quit();
			return;
		}

		// The tree only gets updates while at least one touch is active. The first touch's start
		// position is kept for the debug label.
		if ( 0 < DFInput.GetCount() )
		{
			screen.Update();

			DFTouch touch = DFInput.GetTouch( 0 );
			if ( touch.phase == DFTouch.TouchPhase.Began )
			{
				debugText = touch.position.ToString();
			}
		}
	}

	//--------------------------------------------------------------------------
	private void OnGUI()
	{
		// Layout is re-initialised on each OnGUI call, so GUI.matrix carries the current scale
		// before drawing.
		DFGUI.Init( new Vector2( 1424, 800 ), DFGUI.FixedType.Vertical );
		GUI.matrix = DFGUI.mat;
		screen.Draw();

		if ( showDebug )
		{
			GUIStyle gsTitle = new GUIStyle();
			gsTitle.normal.textColor = new Color( 1, 1, 1 );

			gsTitle.fontSize = 40;
			GUI.Label( new Rect( 0, 100, 100, 100 ), debugText, gsTitle );
		}
	
		if ( state == State.Main )
		{
			GUIStyle gsVer = new GUIStyle();
			gsVer.normal.textColor = Color.white;
			NGG.Label( NG.NGGUI.LAYOUT.LayoutLB, new Rect( 10, -380, 200, 300 ), "Ver. " + version, gsVer );
		}
	}
}
