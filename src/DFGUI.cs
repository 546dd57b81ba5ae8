/*
 * Holds the global scale that maps a fixed design resolution onto the real screen, and the rule
 * for anchoring a child rect inside its parent. Init picks one uniform scale from either the
 * screen width or the screen height and builds the GUI matrix from it. ToAbsolute and ToReal
 * convert rects between screen pixels and design units with that same scale. All fields are
 * static, so every element and DFInput share whatever the latest Init set.
 */
using UnityEngine;


public class DFGUI
{
    public enum LayOut
    {
        LeftTop         , LeftCenter        , LeftBottom ,
        CenterTop       , Center            , CenterBottom ,
        RightTop        , RightCenter       , RightBottom ,        
    }

    public enum FixedType
    {
        Vertical        ,
        Horizontal
    }

    public static Matrix4x4 mat;
    public static Vector2 resolution = new Vector2(1424.0f, 800.0f);
    public static Vector2 ratioScreen = new Vector2(1.0f, 1.0f);

    public static Vector3 posGUI = Vector3.zero;
    public static Vector3 scale = new Vector3(1.0f, 1.0f, 1.0f);
    public static float ratio = 1.0f;

    /// <summary>
    /// Keeps the child's size and moves only its position. Offsets run inward from the anchored
    /// edge, so with a Right or Bottom anchor a larger x or y moves the rect left or up, and with a
    /// Center anchor the offset is added to the centred spot. Example: parent (0,0,1424,800) and
    /// RightTop rect (33,27,91,90) give x = 1424 - 91 - 33 = 1300, y = 27.
    /// </summary>
    public static Rect InParent(LayOut layout, Rect rect, Rect rtParent)
    {
        Rect rt = new Rect(0, 0, rect.width, rect.height);

        if (layout == LayOut.LeftTop)
        {
            rt.x = rtParent.x + rect.x;
            rt.y = rtParent.y + rect.y;
        }
        else if (layout == LayOut.LeftCenter)
        {
            rt.x = rtParent.x + rect.x;
            rt.y = rtParent.y + (rtParent.height - rect.height) * 0.5f + rect.y;
        }
        else if (layout == LayOut.LeftBottom)
        {
            rt.x = rtParent.x + rect.x;
            rt.y = rtParent.y + rtParent.height - rect.height - rect.y;
        }
        else if (layout == LayOut.RightTop)
        {
            rt.x = rtParent.x + rtParent.width - rect.width - rect.x;
            rt.y = rtParent.y + rect.y;
        }
        else if (layout == LayOut.RightCenter)
        {
            rt.x = rtParent.x + rtParent.width - rect.width - rect.x;
            rt.y = rtParent.y + (rtParent.height - rect.height) * 0.5f + rect.y;
        }
        else if (layout == LayOut.RightBottom)
        {
            rt.x = rtParent.x + rtParent.width - rect.width - rect.x;
            rt.y = rtParent.y + rtParent.height - rect.height - rect.y;
        }
        else if (layout == LayOut.CenterTop)
        {
            rt.x = rtParent.x + (rtParent.width - rect.width) * 0.5f + rect.x;
            rt.y = rtParent.y + rect.y;
        }
        else if (layout == LayOut.Center)
        {
            rt.x = rtParent.x + (rtParent.width - rect.width) * 0.5f + rect.x;
            rt.y = rtParent.y + (rtParent.height - rect.height) * 0.5f + rect.y;
        }
        else if (layout == LayOut.CenterBottom)
        {
            rt.x = rtParent.x + (rtParent.width - rect.width) * 0.5f + rect.x;
            rt.y = rtParent.y + rtParent.height - rect.height - rect.y;
        }

        return rt;
    }

    public static Rect ToAbsolute(Rect rect)
    {             
        return new Rect(rect.x / scale.x, rect.y / scale.y, rect.width / scale.x, rect.height / scale.y);
    }

    public static Rect ToReal(Rect rect)
    {  
        return new Rect(rect.x * scale.x, rect.y * scale.y, rect.width * scale.x, rect.height * scale.y);
    }

    public static void Init(Vector2 resolution, FixedType type)
    {
        DFGUI.resolution = resolution;

        Vector3 pos = Vector3.zero;

        // Horizontal fits the design width to the screen, and the other branch fits the height;
        // both axes get the same scale so proportions hold. Example, Vertical on a 1280x720
        // screen: scale = 720 / 800 = 0.9, so ToAbsolute of the full screen gives about 1422 by
        // 800 design units.
        if (type == FixedType.Horizontal)
        {
            ratio = (float)(Screen.width) / resolution.x;
            scale.x =(float)(Screen.width) / resolution.x;
            scale.y = scale.x;
            scale.z = 1.0f;

            ratioScreen.x = (float)Screen.width / resolution.x;
            ratioScreen.y = (float)Screen.height / resolution.y;
        }
        else
        {
            scale.y = (float)(Screen.height) / resolution.y;
            scale.x = scale.y;
            scale.z = 1.0f;
            
            ratioScreen.x = (float)Screen.width / resolution.x ;
            ratioScreen.y = (float)Screen.height / resolution.y;
        }

        posGUI = pos;
        // Zero rotation and zero translation leave only the scale, so rects given in design units
        // are drawn scaled on screen.
        mat = Matrix4x4.TRS(Vector3.zero, Quaternion.AngleAxis(0, new Vector3(1, 0, 0)), scale);
    }
}
