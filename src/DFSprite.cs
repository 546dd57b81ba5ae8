/*
 * Animates an element by cycling through count textures loaded from Resources. Each texture name
 * is format with the index, 0 to count-1, filled in.
 */
using UnityEngine;

public class DFSprite : DFElement
{
    public delegate void delegateResult(DFElement element);

	protected int countImage;
	protected Texture[] textures ;
    protected float fps;
    protected int currIndex;
    protected float playTime = 0.0f;
    
    public DFSprite(DFGUI.LayOut layout, Rect rect, string format, int count, float fps = 20, delClicked function = null) :
        base(layout, rect, string.Empty, function)
    {
        countImage = count;
        this.function = function;
        this.fps = fps;
        textures = new Texture[count];

        for (int i = 0; i < count; i++)
        {
            textures[i] = (Texture2D)Resources.Load(string.Format(format, i));
        }
    }

    public override void Show(bool show = true)
    {
        this.show = show;
        if (!show)
        {
            playTime = 0.0f;
        }
    }

    protected override void DrawMe()
    {
        if (!show)
        {
            return;
        }

        // The frame comes from real time since startup, so it keeps advancing while Time.timeScale
        // is 0, and sprites with the same fps stay in step. count must be at least 1 or the modulo
        // divides by zero. Example: fps 20 at 1.37 s with ten frames gives 27 % 10 = frame 7.
        currIndex = (int)(Time.realtimeSinceStartup * fps) % countImage;

        if (textures[currIndex] != null)
        {
            GUI.DrawTexture(GetDrawRect(), textures[currIndex]);
        }
    }
}
