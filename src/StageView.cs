/*
 * Stage selection screen. GetView builds a cached tree with a back-to-main button and four stage
 * buttons, then unlocks buttons from saved progress. Clicking an unlocked stage switches the menu
 * to the track list and records that stage in SR.currentStage.
 */
using UnityEngine;

public class StageView : View
{
	protected StageButton[]	sbStages;

	//--------------------------------------------------------------------------
	public StageView()
	{
	}

	//--------------------------------------------------------------------------
	public override DFElement GetView()
	{
		if ( view != null )
			return view;
		
		view = new DFElement( DFGUI.LayOut.Center, DFGUI.ToAbsolute( new Rect( 0, 0, Screen.width, Screen.height ) ), string.Empty );
		view.Add( new DFElement( DFGUI.LayOut.Center, new Rect( 0, 0, 1424, 800 ), "SkyRacing_stage/SkyRacing-stage_background_01" ) );
		
		DFElement eTitle = view.Add( new DFElement( DFGUI.LayOut.CenterTop, new Rect( -94, 15, 480, 60 ), "SkyRacing_stage/SkyRacing-stage_stage bar" ) );
		eTitle.Add( new DFElement( DFGUI.LayOut.LeftTop, new Rect( 422, 0, 294, 60 ), "SkyRacing_stage/SkyRacing-stage_empty bar" ) );

		view.Add( new DFImage( DFGUI.LayOut.CenterTop, new Rect( -450, 76, 267, 80 ),  "SkyRacing_stage/SkyRacing-stage_main_01", new DFElement.delClicked( ClickedGoMain ) ) );

		sbStages = new StageButton[4];
		sbStages[0] = (StageButton) view.Add( new StageButton( DFGUI.LayOut.CenterTop, new Rect( -431, 221, 239, 286 ), "SkyRacing_stage/SkyRacing-stage_license" 		, 0, new DFElement.delClicked( ClickedStage ) ) );
		sbStages[1] = (StageButton) view.Add( new StageButton( DFGUI.LayOut.CenterTop, new Rect( -139, 221, 239, 286 ), "SkyRacing_stage/SkyRacing-stage_stage01" 		, 1, new DFElement.delClicked( ClickedStage ) ) );
		sbStages[2] = (StageButton) view.Add( new StageButton( DFGUI.LayOut.CenterTop, new Rect( 153, 221, 239, 286 ), "SkyRacing_stage/SkyRacing-stage_stage02" 		, 2, new DFElement.delClicked( ClickedStage ) ) );
		// The fourth button gets no click handler, so pressing it does nothing even once unlocked.
		sbStages[3] = (StageButton) view.Add( new StageButton( DFGUI.LayOut.CenterTop, new Rect( 445, 221, 239, 286 ), "SkyRacing_stage/SkyRacing-stage_stage03" 		, 3 					   ) );

		Unlock();

		return view;
	}

	//--------------------------------------------------------------------------
	protected void Unlock()
	{
		// UnlockStage counts from 0 and the loop is inclusive. A value of 0 unlocks only button 0,
		// 2 unlocks buttons 0 to 2, and anything above 3 unlocks all four. A missing key reads as
		// 0.
		int unlockStage = Mathf.Max( 0, PlayerPrefs.GetInt( "UnlockStage" ) );
		print( "Unlock : unlockStage = " + unlockStage );
		for ( int i=0; i<=unlockStage; i++ )
		{
			if ( i < sbStages.Length && sbStages[i] != null )
			{
				sbStages[i].ShowLock( false );
			}
		}
	}

	//--------------------------------------------------------------------------
	public void ClickedGoMain( DFElement e )
	{
		// This looks up the object named Main Camera for the controller, while ClickedStage
		// expects the controller on this object.
		SRMainGUI srMainGUI = GameObject.Find( "Main Camera" ).GetComponent<SRMainGUI>();
		if ( srMainGUI != null )
		{
			srMainGUI.ChangeState( SRMainGUI.State.Main );
		}
		audio.Play();
	}
	//--------------------------------------------------------------------------
	public void ClickedStage( DFElement e )
	{
		// The element passed in is the clicked button itself, so only handlers attached to
		// StageButtons can take this cast.
		StageButton button = (StageButton) e;
		if ( button.IsLock() )
			return;

		SRMainGUI srMainGUI = GetComponent<SRMainGUI>();
		if ( srMainGUI != null )
		{
			// currentStage is assigned after ChangeState. SRMainGUI reads it only in SetState,
			// after a 0.1 s wait, so the matching track list is shown.
			srMainGUI.ChangeState( SRMainGUI.State.Track );
			SR.currentStage = button.index;
		}
		audio.Play();
	}
}
