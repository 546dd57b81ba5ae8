/*
 * Wraps Unity touches in DFTouch values that carry positions in DFGUI design coordinates and a
 * phase reduced to four values.
 */
using UnityEngine;

public class DFTouch
{   
    public enum TouchPhase
    {
        Began           ,
        Ended           ,
        Moved           ,
        Stationary      ,
    }

    public Vector2 position;
    public int id;
    public TouchPhase phase = TouchPhase.Stationary;    

	public DFTouch(Vector2 position, TouchPhase phase, int id = 0)
	{
        this.position = position;
        this.phase = phase;
        this.id = id;
	}
}

public class DFInput
{
    public static int GetCount()
    {
        return Input.touchCount;
    }

    public static DFTouch GetTouch(int index)
    {
        DFTouch.TouchPhase phase;
        // An index past the touch count falls back to the first touch.
        if (Input.touchCount <= index)
        {
            index = 0;
        }
        
        Touch touch = Input.GetTouch(index);

        if (touch.phase == TouchPhase.Ended)
        {
            phase = DFTouch.TouchPhase.Ended;
        }
        else if (touch.phase == TouchPhase.Began)
        {
            phase = DFTouch.TouchPhase.Began;
        }
        else if (touch.phase == TouchPhase.Moved)
        {
            phase = DFTouch.TouchPhase.Moved;
        }
        else
        {
            // Canceled touches land here and are reported as Stationary.
            phase = DFTouch.TouchPhase.Stationary;
        }
		
		// Unity touch positions start at the bottom left with y going up, while GUI rects start at
		// the top left. So y is flipped against Screen.height before dividing by the scale.
		// Example: screen height 720, scale 0.9 and touch (90, 630) give (100, 100).
		Vector2 pos = new Vector2((touch.position.x - DFGUI.posGUI.x) / DFGUI.scale.x, ( Screen.height -  touch.position.y - DFGUI.posGUI.y) / DFGUI.scale.y);

        return new DFTouch(pos, phase, touch.fingerId);
    }
}
