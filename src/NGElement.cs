/*
 * Base node of a retained GUI tree: each element stores an anchor layout, a rectangle in design
 * units, an optional texture and child elements. Draw renders the element and then its children on
 * each call. Positions are resolved on every call by walking up the parent chain, so moving a
 * parent moves all its children. Subclasses override DrawMe to change how they render.
 */
using UnityEngine;
using System.Collections.Generic;
using NG;

// NG 엘리먼트
public class NGElement {

    public NGGUI.LAYOUT layout;
    public Rect rect;
    public List<NGElement> childs;
    public string tag;

    protected Texture texture;

    protected NGElement parent;

    protected bool show = true;
    //--------------------------------------------------------------------------------------------------------------
    //
    public NGElement()
    {

    }

    //
    public NGElement(NGGUI.LAYOUT layout, Rect rect, string textureName = null, bool debug = false)
    {
        this.layout = layout;
        this.rect = rect;
        this.childs = new List<NGElement> ();

        if(textureName != null)
        {
            this.texture = Resources.Load (textureName, typeof(Texture2D)) as Texture2D;

            // A zero width means the texture's native size is used; height is replaced as well,
            // and the loaded texture has to exist for this to work.
            if (this.rect.width == 0)
            {
                this.rect.width = texture.width;
                this.rect.height = texture.height;

                if (debug)
                {
                    Debug.Log ("this.rect.width = " + this.rect.width);
                }
            }
        }
    }

    //
    virtual public void Show(bool show)
    {
        this.show = show;
    }

    //
    public NGElement Add(NGElement element)
    {
        childs.Add (element);
        // The parent link is what GetPosition follows; an element added to two parents keeps only
        // the last one.
        element.parent = this;

        return element;
    }

    //
    public void Draw(bool showLog = false)
    {
        DrawMe (showLog);
        DrawChils ();
    }

    //
    public void ChangePosition(NGGUI.LAYOUT layout, Rect rect)
    {
        this.layout = layout;
        this.rect = rect;
    }

    //
    public void ChangeTexture(Texture texture)
    {
        this.texture = texture;
    }

    //
    public void ChangeImage(string imagename)
    {
        this.texture = Resources.Load (imagename, typeof(Texture2D)) as Texture2D;
    }

    //
    public Rect GetPosition(Rect r)
    {
        // Roots are anchored inside the whole screen in design units, and children inside their
        // parent's resolved rectangle, recursively up to the root.
        if (parent == null)
            return NGGUI.Layout (NGGUI.LAYOUT.LayoutLT, new Rect (0, 0, Screen.width / NGG.GetRatio (), Screen.height / NGG.GetRatio ())
                                                                   , layout, r);
        else
            return NGGUI.Layout (NGGUI.LAYOUT.LayoutLT, parent.GetPosition(), layout, r);
    }
        
    //
    public Rect GetPosition()
    {
        if (parent == null)
            return NGGUI.Layout (NGGUI.LAYOUT.LayoutLT, new Rect (0, 0, Screen.width / NGG.GetRatio (), Screen.height / NGG.GetRatio ())
                                                                   , layout, rect);
        else
            return NGGUI.Layout (NGGUI.LAYOUT.LayoutLT, parent.GetPosition(), layout, rect);
    }

    //
    virtual public void DrawChils()
    {
        if (childs.Count <= 0)
            return;

        // Children are drawn from the last added to the first, so the first added ends up on top.
        // They are drawn even when this element's show flag is false.
        for (int i = childs.Count - 1; 0 <= i; i--)
        {
            NGElement element = childs [i];

            element.Draw (false);
        }
    }

    //
    virtual public void DrawMe(bool showLog = false)
    {
        if (show == false)
            return;

        if (texture == null)
            return;

        NGG.DrawTextureRatio (NGGUI.LAYOUT.LayoutLT, GetPosition(), texture);
    }
}
