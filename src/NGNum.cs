/*
 * A non-negative integer is drawn from ten digit textures whose names come from a format string,
 * either left to right from the element's position or right-aligned to its rectangle's right edge.
 */
using UnityEngine;
using NG;

public class NGNum : NGElement
{
    int number;
    int gap;
    Texture[] txNum;

    bool reverse;

    //
    public NGNum(NGGUI.LAYOUT layout, Rect rect, string format, int number, int gap = 0, bool reverse = false)
            : base(layout, rect, null)
    {
        this.number = number;
        this.gap = gap;
        this.reverse = reverse;

        this.txNum = new Texture[10];

        for (int i = 0; i < 10; ++i)
        {
            this.txNum [i] = Resources.Load (string.Format (format, i), typeof(Texture2D)) as Texture2D ;
        }
    }

    //
    public int GetNumber()
    {
        return this.number;
    }

    //
    public void ChangeNumber(int number)
    {
        // Negative numbers are logged and ignored, and the old value is kept.
        if (number < 0)
        {
            Debug.Log ("number = " + number);
            return;
        }

        this.number = number;
    }

    //
    override public void DrawMe(bool showLog = false)
    {
        int len = this.number.ToString ().Length;

        float widthCur = 0;

        if (reverse)
        {
            for (int i = 0; i < len; ++i)
            {
                int num = this.number / (int)Mathf.Pow (10, i) % 10;
                Rect rect = GetPosition ();
                // Right-aligned digits run from least significant leftward from x + width: with
                // right edge 300, 20-wide digits and gap 2, the number 305 puts 5 at 280, 0 at 258
                // and 3 at 236.
                rect.x += rect.width;
                rect.width = this.txNum [num].width;
                rect.height = this.txNum [num].height;
                widthCur += rect.width;
                rect.x -= widthCur;
                NGG.DrawTextureRatio (NGGUI.LAYOUT.LayoutLT, rect, this.txNum [num]);
                widthCur += gap;
            }
        }
        else
        {
            for (int i = len - 1; 0 <= i; i--)
            {
                int num = this.number / (int)Mathf.Pow (10, i) % 10;
                Rect rect = GetPosition ();
                // Left-aligned digits start at the most significant, each advancing by its texture
                // width plus the gap.
                rect.x += widthCur;
                rect.width = this.txNum [num].width;
                rect.height = this.txNum [num].height;
                NGG.DrawTextureRatio (NGGUI.LAYOUT.LayoutLT, rect, this.txNum [num]);
                widthCur += this.txNum [num].width + gap;
            }

        }
    }
}
