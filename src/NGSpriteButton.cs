/*
 * A button is drawn from a sequence of frame textures cycled at a set frame rate. Update has to be
 * called with the frame time to advance the animation, and a click in DrawMe calls the callback,
 * which must not be null.
 */
using UnityEngine;
using NG;

//
public class NGSpriteButton : NGElement
{
    public delegate void delegateResult(NGElement element);
    public delegateResult function;

    protected int       countImage;
    protected Texture[] txImages;
    protected float     fps;

    protected int    currIndex;
    protected float  playTime;

    //
    public NGSpriteButton(NGGUI.LAYOUT layout, Rect rect, delegateResult function, string format, int count, float fps = 20)
        : base(layout, rect)
    {
        this.countImage = count;
        this.function = function;
        this.fps = fps;

        this.txImages = new Texture[count];

        for (int i = 0; i < count; ++i)
        {
            this.txImages[i] = Resources.Load(string.Format(format, i), typeof(Texture2D)) as Texture2D;
        }
    }

    // 보이기, 숨기기
    public override void Show(bool show)
    {
        this.show = show;

        if(show == false)
        {
            playTime = 0;
        }
    }

    //
    override public void DrawMe(bool showLog = false)
    {
        if (show == false)
            return;

        // rect and layout are passed straight to NGG, so unlike other elements this one ignores
        // any parent.
        NGG.DrawTextureRatio (layout, rect, CurrImage());

        if (NGG.ButtonRatio(layout, rect, CurrImage()))
        {
            function (this);
        }
    }

    public void Update(float dt)
    {
        if (show == false)
            return;

        playTime += dt;

        // At 20 fps, 0.37 seconds gives frame 7, wrapped by the frame count, which has to be above
        // zero.
        currIndex = ((int)(playTime * fps)) % countImage;
    }

    //
    protected Texture CurrImage()
    {
        // 현재 이미지 반환
        return txImages [currIndex];
    }
}
