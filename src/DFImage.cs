/*
 * Turns a textured element into a tap target. A touch that begins inside its drawn rect arms it,
 * and a touch that then ends inside fires the callback. Any touch inside the rect is claimed, even
 * when there is no callback, which blocks the elements beneath it.
 */
using UnityEngine;

public class DFImage : DFElement
{
    protected bool bMouseDown = false;

    public DFImage(DFGUI.LayOut layout, Rect rect, string imageName, delClicked function = null) :
        base(layout, rect, imageName, function)
    {
    }

    public DFImage(DFGUI.LayOut layout, Rect rect, Texture texture, delClicked function = null) :
        base(layout, rect, texture, function)
    {
    }

    protected override bool UpdateMe()
    {
        for (int iCnt = 0; iCnt < DFInput.GetCount(); iCnt++)
        {
            DFTouch touch = DFInput.GetTouch(iCnt);
            if (rtDraw.Contains(touch.position))
            {
                if (touch.phase == DFTouch.TouchPhase.Began)
                {
                    bMouseDown = true;
                }

                if (bMouseDown && touch.phase == DFTouch.TouchPhase.Ended)
                {
                    bMouseDown = false;
                    if (function != null)
                    {
                        Clicked();
                    }
                }
                return true;
            }
        }
        return false;
    }    
}
