/*
 * Six-track variant of TrackView. It replaces only GetView, with its own background and title bar,
 * and keeps the inherited Unlock, click handlers and the audio source set up in Start.
 */
using UnityEngine;

public class TrackView2 : TrackView
{
	//--------------------------------------------------------------------------
	public TrackView2()
	{
	}

	//--------------------------------------------------------------------------
	public override DFElement GetView()
	{
		if ( view != null )
			return view;
		
		view = new DFElement( DFGUI.LayOut.Center, DFGUI.ToAbsolute( new Rect( 0, 0, Screen.width, Screen.height ) ), string.Empty );
		view.Add( new DFElement( DFGUI.LayOut.Center, new Rect( 0, 0, 1424, 800 ), "SkyRacing-track/track_background-02" ) );
		
		DFElement eTitle = view.Add( new DFElement( DFGUI.LayOut.CenterTop, new Rect( -94, 15, 480, 60 ), "SkyRacing-track/track-01" ) );
		eTitle.Add( new DFElement( DFGUI.LayOut.LeftTop, new Rect( 422, 0, 294, 60 ), "SkyRacing-track/stage_empty-001" ) );
		
		view.Add( new DFImage( DFGUI.LayOut.CenterTop, new Rect( -450, 76, 267, 80 ),  "SkyRacing_track-license/bttn-stage-01", new DFElement.delClicked( ClickedBTBack ) ) );
	
		// This list has six slots instead of five. The inherited Unlock and ClicekdStageButton
		// read sbStages.Length, so a cleared earlier stage opens all six and SR.maxTrack becomes
		// 6.
		sbStages = new TrackButton[6];
		sbStages[0] = (TrackButton) view.Add( new TrackButton( DFGUI.LayOut.CenterTop, new Rect( -409, 213, 252, 156 ), "SkyRacing-track/bttn-track01-01", 1, new DFElement.delClicked( ClicekdStageButton ) ) );
		sbStages[1] = (TrackButton) view.Add( new TrackButton( DFGUI.LayOut.CenterTop, new Rect( -308, 379, 252, 156 ), "SkyRacing-track/bttn-track02-01", 2, new DFElement.delClicked( ClicekdStageButton ) ) );
		sbStages[2] = (TrackButton) view.Add( new TrackButton( DFGUI.LayOut.CenterTop, new Rect(  -36, 176, 252, 156 ), "SkyRacing-track/bttn-track03-01", 3, new DFElement.delClicked( ClicekdStageButton ) ) );
		sbStages[3] = (TrackButton) view.Add( new TrackButton( DFGUI.LayOut.CenterTop, new Rect(  266, 227, 252, 156 ), "SkyRacing-track/bttn-track04-01", 4, new DFElement.delClicked( ClicekdStageButton ) ) );
		sbStages[4] = (TrackButton) view.Add( new TrackButton( DFGUI.LayOut.CenterTop, new Rect(  408, 408, 252, 156 ), "SkyRacing-track/bttn-track05-01", 5, new DFElement.delClicked( ClicekdStageButton ) ) );
		// The sixth button carries track number 6. GameManager moves the car to its own start
		// point only if startTransform has at least six entries; otherwise the previous start pose
		// stays.
		sbStages[5] = (TrackButton) view.Add( new TrackButton( DFGUI.LayOut.CenterTop, new Rect(    7, 437, 252, 156 ), "SkyRacing-track/bttn-track_all-01", 6, new DFElement.delClicked( ClicekdStageButton ) ) );
		
		// Unlock has to follow the array fill, since it walks sbStages.
		Unlock();

		return view;
	}
}
