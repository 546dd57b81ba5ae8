/*
 * Button that reports press and release separately. Each update scans the active touches and fires
 * delDown when a touch begins inside its rectangle, remembering that touch's id. It fires delUp
 * when that same touch ends, and adds the normal click only when the release lands inside.
 */
using UnityEngine;

public class AccButton : DFButton
{
	private delClicked delUp;
	private delClicked delDown;

	//------------------------------------------------------------------------------
	public AccButton( DFGUI.LayOut layout, Rect rect, string imageName, delClicked delDown, delClicked delUp, delClicked function = null )
		: base( layout, rect, imageName, function, Phase.Click )
	{
		this.delUp = delUp;
		this.delDown = delDown;
	}

	//------------------------------------------------------------------------------
	protected override bool UpdateMe()
	{
		for ( int i=0; i<DFInput.GetCount(); i++ ) 
		{
			DFTouch touch = DFInput.GetTouch( i );
			if ( rtDraw.Contains( touch.position ) )
			{
				if ( touch.phase == DFTouch.TouchPhase.Began )
				{
					// The latest touch to begin inside the rectangle becomes the tracked one, and
					// the release checks below compare against its id.
					bMouseDown = true;
					id = touch.id;

					delDown( this );
				}

				if ( touch.id == id && touch.phase == DFTouch.TouchPhase.Ended )
				{
					if ( ( phase == Phase.Click ) && ( bMouseDown ) )
					{
						delUp( this );
						Clicked();
					}

					bMouseDown = false;
					id = -1;
					return true;
				}
			}
			else
			{
				// A tracked touch that ends outside the rectangle still fires delUp, so a held
				// control is let go, but no click is raised.
				if ( touch.id == id && touch.phase == DFTouch.TouchPhase.Ended )
				{
					delUp( this );
					id = -1;
					return true;
				}
			}
		}

		return false;
	}
}
