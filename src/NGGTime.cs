/*
 * A time given in hundredths of a second is drawn as digit textures in MM:SS:CC form, with the
 * centiseconds part optional. The constructor loads a colon texture and ten digit textures named
 * from one prefix and sets NGG's shared ratio. Draw splits the time and places each glyph at fixed
 * offsets built from the digit and colon widths.
 */
using UnityEngine;
using NG;

public class NGGTime
{
    public Texture[] txTimeNums = new Texture[10];
    public Texture txTimeColon;
    NG.NGSize sizeNum, sizeCol;
    Rect rtDrawCol;

    bool showCentisecond = true;

    public NGGTime(string timeTxName, NG.NGSize sizeNum, NG.NGSize sizeCol, Rect rtDrawCol, bool showCentisecond = true)
    {
        // Setting the ratio here changes scaling for every element drawn through NGG, not only
        // this clock.
        NGG.SetRatio (Screen.height / 800f);

        this.txTimeColon = Resources.Load(timeTxName + "Col", typeof(Texture2D)) as Texture2D;

        for (int i = 0; i < 10; ++i)
        {
            // 시간 숫자
            this.txTimeNums[i] = Resources.Load(timeTxName + i, typeof(Texture2D)) as Texture2D;
        }

        // 숫자 한글자 폭, 높이
        this.sizeNum = sizeNum;

        // 기호
        this.sizeCol = sizeCol;

        // 콜론 그림 그릴 좌표
        this.rtDrawCol = rtDrawCol;

        this.showCentisecond = showCentisecond;
    }

    public void Draw(NGGUI.LAYOUT layout, Rect rect, int centisecond)
    {
        // 분[0], 초[1], 센티초[2]로 나눔
        int[] time = new int[3];

        // Example: 12345 centiseconds is 123 seconds, giving minutes 2, seconds 3 and centiseconds
        // 45.
        time[0] = (centisecond / 100) / 60;
        time[1] = (centisecond / 100) % 60;
        time[2] = (centisecond) %   100;

        int sizeWidthNumMs = (int)sizeNum.width;
        int sizeWidthColMs = (int)sizeCol.width;

        // Min
        NGG.DrawTextureRatio(layout, new Rect(rect.x, rect.y, rect.width, rect.height), GetTimeTexture(time[0] / 10));
        // Each slot advances by the digit width, and each colon adds the colon width; the colon
        // itself is drawn at its slot, shifted by rtDrawCol's x and y.
        NGG.DrawTextureRatio(layout, new Rect(rect.x + sizeWidthNumMs, rect.y, rect.width, rect.height), GetTimeTexture(time[0] % 10));

        // Col
        NGG.DrawTextureRatio(layout, new Rect(rect.x + sizeWidthNumMs * 2 + rtDrawCol.x, rect.y+ rtDrawCol.y, rtDrawCol.width, rtDrawCol.height), txTimeColon);

        // Sec
        NGG.DrawTextureRatio(layout, new Rect(rect.x + sizeWidthNumMs * 2 + sizeWidthColMs, rect.y, rect.width, rect.height), GetTimeTexture(time[1] / 10));
        NGG.DrawTextureRatio(layout, new Rect(rect.x + sizeWidthNumMs * 3 + sizeWidthColMs, rect.y, rect.width, rect.height), GetTimeTexture(time[1] % 10));

        if (showCentisecond)
        {
            // Col
            NGG.DrawTextureRatio(layout, new Rect(rect.x + sizeWidthNumMs * 4 + sizeWidthColMs+ rtDrawCol.x, rect.y+ rtDrawCol.y, rtDrawCol.width, rtDrawCol.height), txTimeColon);

            // Centisecond
            NGG.DrawTextureRatio(layout, new Rect(rect.x + sizeWidthNumMs * 4 + sizeWidthColMs * 2, rect.y, rect.width, rect.height), GetTimeTexture(time[2] / 10));
            NGG.DrawTextureRatio(layout, new Rect(rect.x + sizeWidthNumMs * 5 + sizeWidthColMs * 2, rect.y, rect.width, rect.height), GetTimeTexture(time[2] % 10));
        }
    }

    /// <summary>
    /// Values outside 0 to 9, such as the tens digit of 100 minutes or any digit of a negative
    /// time, return null, and DrawTextureRatio then draws nothing for that slot.
    /// </summary>
    Texture GetTimeTexture(int t)
    {
        Texture txTex = null;

        if (0 <= t && t < 10)
            txTex = txTimeNums [t];

        return txTex;
    }
}
