/*
 * A button that flips enabled on every click and draws disableTexture while off. When no disabled
 * image exists it keeps drawing its normal texture.
 */
using UnityEngine;

public class DFToggleButton : DFButton
{
    Texture disableTexture;

    public bool enabled = true;

    public DFToggleButton(DFGUI.LayOut layout, Rect rect, string imageName, delClicked function = null, Phase phase = Phase.Click) :
        base(layout, rect, imageName, function, phase)
    {
        this.phase = phase;
    }

    public DFToggleButton(DFGUI.LayOut layout, Rect rect, string imageName, string disableImageName, delClicked function = null, Phase phase = Phase.Click) :
        base(layout, rect, imageName, function, phase)
    {
        this.phase = phase;
        disableTexture = (Texture2D)Resources.Load(disableImageName);
    }

    protected override void DrawMe()
    {
        if (!show)
        {
            return;
        }

        // A Texture converts to false when null, so a missing disabled image leaves the normal one
        // showing.
        if (!enabled && disableTexture)
        {
            GUI.DrawTexture(GetDrawRect(), disableTexture);
        }
        else
        {
            GUI.DrawTexture(GetDrawRect(), texture);
        }
    }

    /// <summary>
    /// Unlike DFImage, only an Ended touch inside the rect is claimed, so Began and Moved touches
    /// fall through to elements below. A click needs an earlier Began inside and phase Click.
    /// bMouseDown is cleared on every release inside.
    /// </summary>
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

                if (touch.phase == DFTouch.TouchPhase.Ended)
                {
                    if (phase == Phase.Click && bMouseDown)
                    {
                        Clicked();
                    }
                    bMouseDown = false;
                    return true;
                }
            }
        }
        return false;
    }

    protected override void Clicked()
    {
        // The flag flips before the callback runs, so the callback reads the new state.
        enabled = !enabled;
        base.Clicked();
    }
}
