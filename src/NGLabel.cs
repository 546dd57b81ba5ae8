/*
 * An element that draws a text label with a caller-supplied style at its resolved position.
 */
using UnityEngine;
using NG;

// 라벨 
public class NGLabel : NGElement 
{
    protected Texture textureDisable;

    public Rect rtArea;

    string text;
    GUIStyle gs;
    //--------------------------------------------------------------------------------------------------------------
    //
    public NGLabel(NGGUI.LAYOUT layout, Rect rect, string text, GUIStyle gs, bool debug = false)
        : base(layout, rect, string.Empty, debug)
    {
        this.rtArea = this.rect;

        this.text = text;
        this.gs = gs;
    }

    //
    override public void DrawMe(bool showLog = false)
    {
        if (show == false)
            return;

        if (showLog)
        {
            Debug.Log("rect = " + rect.ToString());
            Debug.Log("rtArea = " + rtArea.ToString());
        }

        // NGG.Label applies no ratio, so the design-unit position and the style's font size are
        // used unscaled as pixels.
        NGG.Label(NGGUI.LAYOUT.LayoutLT, GetPosition(), this.text, this.gs);
    }
}
