/*
 * A clickable element draws its texture and reports clicks to a callback, with an optional hit
 * area separate from the drawn rectangle and a second texture shown while disabled. Each DrawMe
 * call both draws and polls the click, so it has to run inside Unity's immediate-mode GUI pass.
 */
using UnityEngine;
using NG;

public class NGButton : NGElement
{
    public delegate void delegateResult(NGElement element);
    public delegateResult function;
    public Rect rtArea; 
    protected Texture textureDisable;
    protected bool enable = true;

    //--------------------------------------------------------------------------------------------------------------
    //
    public NGButton()
    {
    }

    //
    public NGButton(NGGUI.LAYOUT layout, Rect rect, string textureName, delegateResult function, bool debug = false)
                                                                            : base (layout, rect, textureName, debug)
    {
        this.function = function;

        // The hit area defaults to the drawn rectangle after the base constructor has filled a
        // zero width and height from the texture.
        rtArea = this.rect;
    }

    //
    public NGButton(NGGUI.LAYOUT layout, Rect rect, string textureName, string textureDisableName, delegateResult function, bool debug = false)
                                                                            : base (layout, rect, textureName, debug)
    {
        this.function = function;

        rtArea = this.rect;


        textureDisable = Resources.Load (textureDisableName, typeof(Texture2D)) as Texture2D;

    }

    // 버튼 그림의 크기와 버튼 인식 크기가 다른 경우
    public NGButton(NGGUI.LAYOUT layout, Rect rect, Rect rtArea, string textureName, delegateResult function)
                                                                            : base(layout, rect, textureName, false)
    {
        this.function = function;
        // The separate hit area is resolved with the same layout and parent as rect, not relative
        // to rect.
        this.rtArea = rtArea;
    }

    //
    public void Enable(bool enable)
    {
        this.enable = enable;
    }
     
    //
    override public void DrawMe(bool showLog = false)
    {
        if (show == false)
            return;

        if (showLog)
        {
            Debug.Log ("rect = " + rect.ToString ());
            Debug.Log ("rtArea = " + rtArea.ToString ());
        }

        if (enable)
        {
            // GetPosition already returns an absolute rectangle, so LayoutLT is passed to leave it
            // unmoved before scaling.
            NGG.DrawTextureRatio (NGGUI.LAYOUT.LayoutLT, GetPosition (), texture);
            // The hit test passes no texture, so rtArea needs a non-zero width and height, because
            // a zero size would be read from the null texture.
            if (NGG.ButtonRatio(NGGUI.LAYOUT.LayoutLT, GetPosition(rtArea), null) == true && function != null && enable == true)
            {
                function(this);
            }
        }
        else
        {
            NGG.DrawTextureRatio(NGGUI.LAYOUT.LayoutLT, GetPosition(), textureDisable);
            
            if (NGG.ButtonRatio(NGGUI.LAYOUT.LayoutLT, GetPosition(rtArea), null) == true && function != null && enable == true)
            {
                function(this);
            }
        }
    }
}
