/*
 * Button carrying a lock icon child. isLock starts true, and ShowLock changes the flag and the
 * icon together, so callers can check IsLock before acting on a click.
 */
using UnityEngine;

public class StageButton : DFButton
{
	public int 			index;

	protected DFElement	eLock;

	bool				isLock = true;

	//--------------------------------------------------------------------------
	public StageButton( DFGUI.LayOut layout, Rect rect, string imageName, int index, DFElement.delClicked function = null, Phase phase = Phase.Click )
		: base( layout, rect, imageName, function, DFButton.Phase.Click )
	{
		this.index	= index;
		// The base constructor receives Click, and the phase argument then replaces it.
		this.phase	= phase;

		eLock = new DFElement( DFGUI.LayOut.LeftTop, new Rect( 138, 51, 38, 48 ), "SkyRacing_stage/SkyRacing-stage_locker" );
		Add( eLock );
	}

	//--------------------------------------------------------------------------
	public void ShowLock( bool show )
	{
		isLock = show;
		eLock.Show( show );
	}

	//--------------------------------------------------------------------------
	public bool IsLock()
	{
		return isLock;
	}
}
