/*
 * Static drawing helpers on top of Unity's immediate-mode GUI scale design-unit rectangles by a
 * shared ratio and anchor them on the screen. Most calls follow the same path: fill a zero width
 * or height from the texture, multiply the rectangle by the ratio, anchor it with Layout against
 * the real screen size in pixels, then call GUI.DrawTexture, GUI.Label or GUI.Button. The ratio is
 * one static value set by SetRatio and read by elements through GetRatio, so it has to be set
 * before any ratio-based drawing.
 */
using UnityEngine;
using NG;

// NGG : Graphics (Direct X 기준으로 좌표 설정 Unity는 Y축 방향이 반대이며, 상단, 좌측 좌표 설정은 NGGUI 참조)
public class NGG
{
    private static float ratioW;
    private static float ratioH;

    //--------------------------------------------------------------------------------------------------------------

    // 생성함수
    public NGG()
    {

    }

    // 비율 설정
    public static void SetRatio(float r)
    {
        // Only ratioH is stored, and every method named with Ratio reads it. Until this runs the
        // value is the static default 0, which shrinks all such drawing to zero size.
        ratioH = r;
    }

    // 비율 얻기
    public static float GetRatio()
    {
        return ratioH;
    }

    // 라벨
    public static void Label(NGGUI.LAYOUT layoutType, Rect rect, string text, GUIStyle style)
    {
        // Label anchors the rectangle in pixels without applying the ratio, so the rect and the
        // style's font are used at their given size.
        Rect newRect = Layout(layoutType, rect);

        GUI.Label(newRect, text, style);
    }

    // 라벨
    public static void LabelRatio(NGGUI.LAYOUT layoutType, Rect rect, string text, Font font, int fontSize, Color color, Color bgColor)
    {
        Rect newRect = Layout(layoutType, RectByScale(rect.x, rect.y, rect.width, rect.height, ratioH));

        GUIStyle myFontStyle = new GUIStyle();
        myFontStyle.fontSize = (int)(fontSize * ratioH);
        myFontStyle.font = font;

        myFontStyle.normal.textColor = color;

        GUIStyle myFontStyleBk = new GUIStyle(myFontStyle);

        myFontStyleBk.normal.textColor = bgColor;

        // The background-colour copy is drawn first, one pixel right and down, and the main text
        // is drawn over it, giving a drop shadow; swapping the two calls would hide the main text.
        GUI.Label (new Rect(newRect.x+1, newRect.y+1, newRect.width, newRect.height), text, myFontStyleBk);
        GUI.Label(newRect, text, myFontStyle);
    }

    //
    public static void LabelRatio(NGGUI.LAYOUT layoutType, Rect rect, string text, GUIStyle style, Color bgColor)
    {
        Rect newRect = Layout(layoutType, RectByScale(rect.x, rect.y, rect.width, rect.height, ratioH));

        GUIStyle srCopy = new GUIStyle(style);
        // The font size is scaled and truncated, so 20 at ratio 0.9 becomes 18.
        srCopy.fontSize = (int)(style.fontSize * ratioH);

        GUIStyle srCopyBk = new GUIStyle(srCopy);

        srCopyBk.normal.textColor = bgColor;

        GUI.Label(new Rect(newRect.x + 1, newRect.y + 1, newRect.width, newRect.height), text, srCopyBk);
        GUI.Label(newRect, text, srCopy);
    }

    // 라벨
    public static void LabelRatio(NGGUI.LAYOUT layoutType, Rect rect, string text, GUIStyle style)
    {
        Rect newRect = Layout(layoutType, RectByScale(rect.x, rect.y, rect.width, rect.height, ratioH));

        GUI.Label (newRect, text, style);
    }

    // 텍스처 그리기
    public static void DrawTextureRatio(NGGUI.LAYOUT layoutType, Rect rect, Texture texture, bool showDebug = false)
    {
        // A zero size takes the texture's native size before scaling: a 64 by 32 texture at (10,
        // 20, 0, 0) with ratio 1.5 is drawn at (15, 30, 96, 48).
        if (rect.width == 0 && texture != null)
        {
            rect.width = texture.width;
        }

        if (rect.height == 0 && texture != null)
        {
            rect.height =  texture.height;
        }

        DrawTexture(layoutType, rect, texture, ratioH, showDebug);
    }

    // 텍스처 그리기
    public static void DrawTexture(NGGUI.LAYOUT layoutType, Rect rect, Texture texture)
    {
        // This unscaled form reads texture sizes without a null check, so a null texture needs an
        // explicit width and height.
        if (rect.width == 0)
        {
            rect.width = texture.width;
        }

        if (rect.height == 0)
        {
            rect.height = texture.height;
        }

        Rect newRect = Layout(layoutType, rect);

        GUI.DrawTexture(newRect, texture);
    }

    // 좌표계 스케일 적용 2016-10-06
    public static void DrawTexture(NGGUI.LAYOUT layoutType, Rect rect, Texture texture, float ratio, bool showDebug = false)
    {
        Rect rt = new Rect(rect.x * ratio, rect.y * ratio, rect.width * ratio, rect.height * ratio);

        Rect newRect = Layout(layoutType, rt);

        if (showDebug)
        {
            Debug.Log ("rt = " + newRect.ToString ());
        }

        if (texture != null)
        {
            GUI.DrawTexture(newRect, texture);
        }
    }

    // 좌표계 스케일 적용 2016-10-06
    // ratioW 폭 인식
    public static void DrawTexture(NGGUI.LAYOUT layoutType, Rect rect, Texture texture, float ratioW, float ratioH)
    {
        Rect rt = new Rect(rect.x * ratioW, rect.y * ratioH, rect.width * ratioW, rect.height * ratioH);

        Rect newRect = Layout(layoutType, rt);

        GUI.DrawTexture(newRect, texture);
    }

    // 버튼
    public static bool Button(NGGUI.LAYOUT layoutType, Rect rect, Texture texture)
    {
        Rect newRect = Layout(layoutType, rect);

        GUIStyle gs = new GUIStyle();

        gs.stretchWidth = true;

        return GUI.Button(newRect, texture, gs);
    }

    // 버튼
    public static bool Button(NGGUI.LAYOUT layoutType, Rect rect, Texture texture, float ratio)
    {
        // The texture's size is read here without a null check. Callers passing null, as the
        // element classes do for hit areas, have to give a non-zero width and height.
        if (rect.width == 0)
        {
            rect.width = texture.width;
        }

        if (rect.height == 0)
        {
            rect.height = texture.height;
        }

        // 해상도 비율 곱해서 계산
        Rect rt = new Rect(rect.x * ratio, rect.y * ratio, rect.width * ratio, rect.height * ratio);

        Rect newRect = Layout(layoutType, rt);

        // An empty GUIStyle makes the button invisible, so only the texture drawn above is seen
        // while GUI.Button still reports the click.
        GUIStyle gs = new GUIStyle();

        if (texture != null)
        {
            // 그림 출력
            GUI.DrawTexture(newRect, texture);
        }

        // 버튼 처리
        return GUI.Button(newRect, null, gs);
    }

    // 버튼(폭과 높이에 각각의 비율을 적용함)
    public static bool Button(NGGUI.LAYOUT layoutType, Rect rect, Texture texture, float ratioW, float ratioH)
    {
        // 해상도 비율 곱해서 계산
        Rect rt = new Rect(rect.x * ratioW, rect.y * ratioH, rect.width * ratioW, rect.height * ratioH);

        Rect newRect = Layout(layoutType, rt);

        GUIStyle gs = new GUIStyle();

        gs.stretchWidth = true;
        gs.stretchHeight = true;
        gs.imagePosition = ImagePosition.ImageLeft;

        return GUI.Button(newRect, texture, gs);
    }

    // 버튼
    public static bool ButtonRatio(NGGUI.LAYOUT layoutType, Rect rect, Texture texture, bool log = false)
    {
        return Button(layoutType, rect, texture, ratioH);
    }

    // 버튼
    public static bool ButtonRatio(NGGUI.LAYOUT layoutType, Rect rect, Rect rtArea, Texture texture, bool log = false)
    {
        // 해상도 비율 곱해서 계산
        Rect newRectDraw = new Rect(rect.x * ratioH, rect.y * ratioH, rect.width * ratioH, rect.height * ratioH);

        Rect newRectDrawLayout = Layout(layoutType, newRectDraw);
        // A zero hit area falls back to the drawing rectangle, so both share one area unless a
        // separate one is given.
        if (rtArea.Equals(new Rect (0, 0, 0, 0)))
        {
            rtArea = rect;
        }

        Rect newRectArea = Layout(layoutType, new Rect(rtArea.x * ratioH, rtArea.y * ratioH, rtArea.width * ratioH, rtArea.height * ratioH));

        GUIStyle gs = new GUIStyle();

        if (texture != null)
        {
            // 그림 출력
            GUI.DrawTexture(newRectDrawLayout, texture);
        }

        // 버튼 처리
        return GUI.Button(newRectArea, null, gs);
    }



    // Rect의 합
    public static Rect RectAdd(Rect a, Rect b)
    {
        return new Rect(a.x + b.x, a.y + b.y, a.width + b.width, a.height + b.height);
    }

    // Rect의 스케일 조정
    public static Rect RectByScale(float x, float y, float width, float height, float ratio)
    {
        return new Rect(x * ratio, y * ratio, width * ratio, height * ratio);
    }
        
    // Rect의 스케일 조정
    public static Rect RectByScale(float x, float y, float width, float height, float ratioWidth, float ratioHeight)
    {
        return new Rect(x * ratioWidth, y * ratioHeight, width * ratioWidth, height * ratioHeight);
    }

    // 좌표 계산
    static public Rect Layout(NGGUI.LAYOUT layoutType, Rect rect)
    {
        NGSize size = new NGSize(Screen.width, Screen.height);
        NGRect src = NGGUI.Layout(layoutType, new NGRect(rect.x, rect.y, rect.width, rect.height), size);

        // Each component is floored to a whole pixel after anchoring against the real screen size
        // in pixels, whereas NGGUI's Rect overload anchors in design units.
        return new Rect(Mathf.FloorToInt(src.x), Mathf.FloorToInt(src.y), Mathf.FloorToInt(src.width), Mathf.FloorToInt(src.height));
    }

    // 가운데 점에서부터 폭을 정해서 계산함
    public static Rect RectCTFromLT(float x, float y, float width, float height, float globalWidth)
    {
        // A left-based x is turned into the offset a centre-top layout expects inside globalWidth:
        // x 0, width 100 and global width 800 give -350, and centring then yields (800 - 100) / 2
        // - 350 = 0.
        return new Rect(x - (globalWidth - width) / 2, y, width, height);
    }

}
