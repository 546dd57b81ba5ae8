/*
 * Builds a tree of GUI elements, each with a texture, a rect relative to its parent and an
 * optional click callback. Draw paints an element and then its children in insertion order, so
 * later children appear on top. Update walks the children in reverse, so the topmost element sees
 * touches first and can stop the walk by returning true. Hit tests use rtDraw, which only
 * GetDrawRect fills in during drawing, so an element must be drawn once before it can react to
 * input. Hiding an element hides its whole subtree for both drawing and input.
 */
using UnityEngine;
using System.Collections.Generic;

public class DFElement
{
    public delegate void delClicked(DFElement e);
	
    protected DFGUI.LayOut layout;
    public Rect rect;
    public string name;
    protected Rect rtDraw;    
    protected Rect rtArea;
    protected Texture texture;
    protected bool show = true;
    protected int id = -1;

	public List<DFElement> childs = null;
	protected DFElement parent = null;
	protected bool showDebug = false;

    protected delClicked function = null;

    public DFElement(DFGUI.LayOut layout,Rect rect, string imageName,delClicked function = null)
    {        
        Init(layout,rect,rect, imageName,function);
    }

    public DFElement(DFGUI.LayOut layout, Rect rect, Texture texture, delClicked function = null)
    {
        Init(layout, rect, rect, texture, function);
    }

    public DFElement(DFGUI.LayOut layout, Rect rect, Rect rtArea, string imageName, delClicked function = null)
    {
        Init(layout, rect, rtArea, imageName, function);
    }

    public void Init(DFGUI.LayOut layout, Rect rect, Rect rtArea, string imageName, delClicked function = null)
    {
        this.layout = layout;
        this.rect = rect;
        this.rtArea = rtArea;        
        // Resources.Load gives null for a missing asset. The warning is skipped for an empty name,
        // which callers pass for invisible container elements.
        texture = (Texture2D)Resources.Load(imageName);

        if (texture == null && 0 < imageName.Length)
        {
            Debug.Log("DFElement() : Not found imageName (" + imageName + ")");
        }        
        this.function = function;
    }


    public void Init(DFGUI.LayOut layout, Rect rect, Rect rtArea, Texture texture , delClicked function = null)
    {
        this.layout = layout;
        this.rect = rect;
        this.rtArea = rtArea;
        this.texture = texture;

        if(texture == null)
        {
            Debug.Log("DFElement() : Not found texture (" + texture + ")");
        }       
        this.function = function;
    }


    public virtual void Show(bool show  = true)
    {
        this.show = show;
    }

    public DFElement Add(DFElement e)
    {
        if(childs == null)
        {
            childs = new List<DFElement>();
        }
        childs.Add(e);
        // Setting parent is what makes GetDrawRect place this child relative to its container.
        e.parent = this;

        return e;
    }

    public void ChangeImage(string imagename)
    {
        texture = (Texture2D)Resources.Load(imagename);
    }


    /// <summary>
    /// Empties the whole subtree below this element, depth first. The element itself stays in its
    /// own parent's list.
    /// </summary>
    public void Remove()
    {
        if(childs == null)
        {
            return;
        }

        foreach (DFElement child in childs)
        {
            child.Remove();
        }
        childs.RemoveRange(0, childs.Count);
    }

    public void Remove(DFElement e)
    {
        if (childs == null)
        {
            return;
        }

        // Iterating over a copy lets the list change inside the loop. DFElement does not override
        // Equals, so here a match is by reference.
        foreach (DFElement child in childs.ToArray())
        {
            if (child.Equals(e))
            {
                child.Remove();
                childs.Remove(e);
            }
        }

    }

    public void Draw()
    {
        if(!show)
        {
            return;
        }
        DrawMe();
        DrawChils();
    }
	
	/// <summary>
	/// Computes the absolute rect once and caches it, with a zero rect meaning "not yet computed",
	/// so later changes to rect or to the parent are not picked up. A root element uses rect as is;
	/// a child is anchored by InParent inside its parent's draw rect, recursing up to the root.
	/// </summary>
	public virtual Rect GetDrawRect()
    {
        if (rtDraw.Equals(new Rect(0, 0, 0, 0)))
        {
            if (parent != null)
            {
                rtDraw = DFGUI.InParent(layout, rect, parent.GetDrawRect());
            }
            else
            {
                rtDraw = rect;
            }
        }
        return rtDraw;
    }

	public void ShowDebug(bool show = true)
	{
		showDebug = show;
	}
	
    protected virtual void DrawChils()
    {
        if (childs == null || childs.Count <= 0)
        {
            return;
        }

        for (int iCnt = 0; iCnt < childs.Count; iCnt++)
        {  
            DFElement child = childs[iCnt];            
            child.Draw();
        }
    }

    protected virtual void DrawMe()
    {
        if (!show)
        {
            return ;
        }

        if (texture != null)
        {
            GUI.DrawTexture(GetDrawRect(), texture);
        }        
    }

    public virtual bool Update()
    {
        if (!show)
        {
            return false;
        }

        if(childs != null && 0 < childs.Count)
        {
            // The last-added child is drawn on top, so it gets the first chance to claim the
            // touch. The first child that returns true ends the walk before this element's own
            // UpdateMe runs.
            for (int iCnt = childs.Count - 1; 0 <= iCnt; iCnt--)
            {
                DFElement child = childs[iCnt];
                if (child.Update())
                {
                    return true;
                }
            }
        }

        return UpdateMe();
    }

    /// <summary>
    /// The base element never claims input: it returns false whether or not a touch lies inside, so
    /// touches pass through to elements below.
    /// </summary>
    protected virtual bool UpdateMe()
    {
        for (int iCnt = 0; iCnt < DFInput.GetCount(); iCnt++)
        {
            DFTouch touch = DFInput.GetTouch(iCnt);
            if (rtDraw.Contains(touch.position))
            {
                return false;
            }
        }
        return false;
    }

    protected virtual void Clicked()
    {
        if(function != null)
        {
            function(this);
        }
    }    
}
