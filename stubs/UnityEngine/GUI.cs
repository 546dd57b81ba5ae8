/*
 * Stand-in for Unity's immediate-mode GUI, without a renderer: each DrawTexture, Label and Button
 * adds an entry to the frame's draw list (Engine.drawList), its rect as it lands on the screen
 * after GUI.matrix and any group, with the angle that GUIUtility.RotateAroundPivot turned it by.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public static class GUI
    {
        public struct Drawn
        {
            public string name;
            public bool text;
            public Rect rect;
            public float angle;

            public override string ToString()
            {
                return (text ? "\"" + name + "\"" : name) + " " + rect + (angle == 0 ? string.Empty : " angle " + angle.ToString("F1", CultureInfo.InvariantCulture));
            }
        }

        static readonly Stack<Vector2> groups = new Stack<Vector2>();

        public static Matrix4x4 matrix = Matrix4x4.identity;

        static Drawn Place(Rect rect, string name, bool text)
        {
            foreach (Vector2 offset in groups)
            {
                rect.x += offset.x;
                rect.y += offset.y;
            }
            Vector2 corner = matrix.MultiplyPoint(rect.x, rect.y);
            Vector2 right = matrix.MultiplyPoint(rect.x + rect.width, rect.y) - corner;
            Vector2 down = matrix.MultiplyPoint(rect.x, rect.y + rect.height) - corner;
            Vector2 center = matrix.MultiplyPoint(rect.x + rect.width / 2, rect.y + rect.height / 2);
            float width = Mathf.Sqrt(right.x * right.x + right.y * right.y);
            float height = Mathf.Sqrt(down.x * down.x + down.y * down.y);
            return new Drawn
            {
                name = name,
                text = text,
                rect = new Rect(center.x - width / 2, center.y - height / 2, width, height),
                angle = (float)Math.Atan2(right.y, right.x) * Mathf.Rad2Deg
            };
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            if (image == null)
                Console.Error.WriteLine("Warning: GUI.DrawTexture of a null texture");
            else
                Engine.drawList.Add(Place(position, image.name, false));
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Engine.drawList.Add(Place(position, text, true));
        }

        // True in the frame where finger 0 ends inside the button.
        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            Drawn d = Place(position, image == null ? null : image.name, false);
            if (image != null)
                Engine.drawList.Add(d);
            foreach (Touch t in Engine.touches)
                if (t.fingerId == 0 && t.phase == TouchPhase.Ended && d.rect.Contains(new Vector2(t.position.x, Screen.height - t.position.y)))
                    return true;
            return false;
        }

        public static void BeginGroup(Rect position)
        {
            groups.Push(new Vector2(position.x, position.y));
        }

        public static void EndGroup()
        {
            groups.Pop();
        }
    }

    public static class GUIUtility
    {
        // The pivot is in screen pixels, so the turn applies after the current matrix.
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            Vector3 pivot = new Vector3(pivotPoint.x, pivotPoint.y, 0);
            Vector3 one = new Vector3(1, 1, 1);
            GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.Euler(0, 0, angle), one) * Matrix4x4.TRS(Vector3.zero - pivot, Quaternion.identity, one) * GUI.matrix;
        }
    }

    public enum ImagePosition
    {
        ImageLeft
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
        public Font font;
        public bool stretchWidth, stretchHeight;
        public ImagePosition imagePosition;

        public GUIStyle()
        {
        }

        public GUIStyle(GUIStyle other)
        {
            normal.textColor = other.normal.textColor;
            fontSize = other.fontSize;
            font = other.font;
            stretchWidth = other.stretchWidth;
            stretchHeight = other.stretchHeight;
            imagePosition = other.imagePosition;
        }
    }
}
