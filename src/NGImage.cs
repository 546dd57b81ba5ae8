/*
 * An element draws its texture on a repeating blink cycle, off first and then on, timed by frame
 * time accumulated in DrawMe.
 */
using UnityEngine;
using NG;

public class NGImage : NGElement
{
    bool hide = false;

    float playTime = 0;

    float blinkOnTime;
    float blinkOffTime;


    //
    public NGImage(NGGUI.LAYOUT layout, Rect rect, string textureName = null, float blinkOnTime = 0, float blinkOffTime = 0 )
            : base(layout, rect, textureName)
    {
        this.blinkOnTime = blinkOnTime;
        this.blinkOffTime= blinkOffTime;
    }

    //
    public void Hide()
    {
        hide = true;
    }

    //
    override public void DrawMe(bool showLog = false)
    {
        if (hide == true || this.show == false)
            return;

        if (texture == null)
            return;

        // The phase is the fractional part of playTime over the period: on 1 and off 0.5 give a
        // period of 1.5, so playTime 0.9 has phase 0.6, above the off fraction 0.33, and is shown.
        float time = (playTime / (blinkOnTime + blinkOffTime)) - (int)(playTime / (blinkOnTime + blinkOffTime));

        bool show = blinkOffTime / (blinkOnTime + blinkOffTime) < time;

        if (blinkOnTime == 0 && blinkOffTime == 0)
            show = true;

        if (show == true)
        {
            NGG.DrawTextureRatio (NGGUI.LAYOUT.LayoutLT, GetPosition(), texture);
        }

        // playTime only advances when drawing reaches this line, so the cycle pauses while hidden.
        playTime += Time.deltaTime;
    }
}
