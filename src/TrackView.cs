/*
 * Track selection screen for the first stage, and base class for the other track lists. GetView
 * builds a cached tree with a back button and five track buttons, then unlocks them from saved
 * progress. Clicking an unlocked track stores its number in SR.currentTrack and asks SRMainGUI to
 * load the scene named after SR.currentStage. Start adds an AudioSource for acUI, which both click
 * handlers play.
 */
using UnityEngine;

public class TrackView : View
{
	private const int	StageColCount = 3;
	private int			StagePosX = 0;
	private int			StagePosY = 0;

	protected TrackButton[]	sbStages;

	public AudioClip acUI;
	protected AudioSource audioUI;

	//--------------------------------------------------------------------------
	public TrackView()
	{
	}

	//--------------------------------------------------------------------------
	private void Start()
	{
		// Both handlers play this source, so Start has to run before the first click.
		audioUI = (AudioSource) gameObject.AddComponent( typeof( AudioSource ) );
		audioUI.clip = acUI;
	}

	//--------------------------------------------------------------------------
	public override DFElement GetView()
	{
		if ( view != null )
			return view;
		
		view = new DFElement( DFGUI.LayOut.Center, DFGUI.ToAbsolute( new Rect( 0, 0, Screen.width, Screen.height ) ), string.Empty );
		view.Add( new DFElement( DFGUI.LayOut.Center, new Rect( 0, 0, 1424, 800 ), "SkyRacing_track-license/track_background(license)-01" ) );
		
		DFElement eTitle = view.Add( new DFElement( DFGUI.LayOut.CenterTop, new Rect( -94, 15, 480, 60 ), "SkyRacing-track/track-01" ) );
		eTitle.Add( new DFElement( DFGUI.LayOut.LeftTop, new Rect( 422, 0, 294, 60 ), "SkyRacing_track-license/stage_license-001" ) );
		
		view.Add( new DFImage( DFGUI.LayOut.CenterTop, new Rect( -450, 76, 267, 80 ),  "SkyRacing_track-license/bttn-stage-01", new DFElement.delClicked( ClickedBTBack ) ) );

		sbStages = new TrackButton[5];
		// Buttons carry 1-based track numbers while their array slots are 0-based. The number
		// becomes SR.currentTrack, which GameManager uses to index start points one below.
		sbStages[0] = (TrackButton) view.Add( new TrackButton( DFGUI.LayOut.CenterTop, new Rect( -302, 360, 252, 156 ), "SkyRacing-track/bttn-track01-01", 1, new DFElement.delClicked( ClicekdStageButton ) ) );
		sbStages[1] = (TrackButton) view.Add( new TrackButton( DFGUI.LayOut.CenterTop, new Rect( -111, 491, 252, 156 ), "SkyRacing-track/bttn-track02-01", 2, new DFElement.delClicked( ClicekdStageButton ) ) );
		sbStages[2] = (TrackButton) view.Add( new TrackButton( DFGUI.LayOut.CenterTop, new Rect( 227,  366, 252, 156 ), "SkyRacing-track/bttn-track03-01", 3, new DFElement.delClicked( ClicekdStageButton ) ) );
		sbStages[3] = (TrackButton) view.Add( new TrackButton( DFGUI.LayOut.CenterTop, new Rect( -194, 180, 252, 156 ), "SkyRacing-track/bttn-track04-01", 4, new DFElement.delClicked( ClicekdStageButton ) ) );
		sbStages[4] = (TrackButton) view.Add( new TrackButton( DFGUI.LayOut.CenterTop, new Rect(  164, 145, 252, 156 ), "SkyRacing-track/bttn-track05-01", 5, new DFElement.delClicked( ClicekdStageButton ) ) );

		Unlock();

		return view;
	}

	//--------------------------------------------------------------------------
	protected void Unlock()
	{
		int unlockStage = Mathf.Max( 0, PlayerPrefs.GetInt( "UnlockStage" ) );
		// A missing UnlockTrack key reads as 0 and is raised to 1, so the first track is open from
		// the start.
		int unlockTrack = Mathf.Max( 1, PlayerPrefs.GetInt( "UnlockTrack" ) );

		// Any stage below the saved UnlockStage counts as cleared and opens every button. With
		// UnlockStage 2 and currentStage 1, all five open; at currentStage 2 with UnlockTrack 3,
		// only slots 0 to 2 (tracks 1 to 3) open.
		if ( SR.currentStage < unlockStage )
			unlockTrack = sbStages.Length;

		for ( int i=0; i<unlockTrack; i++ )
		{
			if ( i < sbStages.Length && sbStages[i] != null )
			{
				sbStages[i].ShowLock( false );
			}
		}
	}

	//--------------------------------------------------------------------------
	protected void ClickedBTBack( DFElement e )
	{
		SRMainGUI srMainGUI = GameObject.Find( "Main Camera" ).GetComponent<SRMainGUI>();
		if ( srMainGUI != null )
		{
			srMainGUI.ChangeState( SRMainGUI.State.Stage );
		}
		audioUI.Play();
	}

	//--------------------------------------------------------------------------
	protected void ClicekdStageButton( DFElement e )
	{
		Debug.Log( "ClicekdStageButton" );
		audioUI.Play();

		TrackButton button = (TrackButton) e;
		// The track number is stored even when the button is locked; only the scene load waits on
		// the lock.
		SR.currentTrack = button.index;
		if ( ! button.IsLock() )
		{
			print( "button.IsLock" );

			SRMainGUI srMainGUI = GameObject.Find( "Main Camera" ).GetComponent<SRMainGUI>();
			if ( srMainGUI != null )
			{
				// The scene name comes from the stage, so stage 1 loads stage1, while the chosen
				// track travels through SR.currentTrack.
				srMainGUI.LoadScene( "stage" + SR.currentStage );

				print ( "SR.currentStage = " + SR.currentStage );
			}
		}

		// This is set on every click, locked or not, to the number of buttons in this list.
		SR.maxTrack = sbStages.Length;
	}
}
