/*
 * A string is shown in a styled label over an optional background texture. The text is set through
 * ChangeText rather than typed in, a click on the texture calls the callback, and the password
 * flag replaces each character with an asterisk.
 */
using UnityEngine;
using NG;

public class NGEdit : NGElement
{
    public delegate void delegateResult(NGElement element);
    public delegateResult function;

    string text;
    GUIStyle gs;
    bool pw;

    //
    public NGEdit(NGGUI.LAYOUT layout, Rect rect, string textureName, string text, GUIStyle gs, delegateResult function = null, bool pw = false, bool debug = false)
        : base(layout, rect, textureName, debug)
    {
        this.function = function;

        this.text = text;
        this.gs = gs;
        this.pw = pw;
    }

    //
    public void ChangeText(string text)
    {
        this.text = text;
    }

    //
    public string GetText()
    {
        return text;
    }

    //
    override public void DrawMe(bool showLog = false)
    {
        if (show == false)
            return;

        if (texture != null)
        {
            NGG.DrawTextureRatio(NGGUI.LAYOUT.LayoutLT, GetPosition(), texture);
            if (NGG.ButtonRatio(NGGUI.LAYOUT.LayoutLT, GetPosition(), null) == true && function != null)
            {
                function(this);
            }
        }

        // The style is copied so that scaling the font leaves the caller's GUIStyle unchanged;
        // LabelRatio's four-argument form does not scale fonts itself.
        GUIStyle gsEdit = new GUIStyle(gs);
        // The ratio also scales the padding, and LabelRatio then scales the whole rect again, so
        // ratio 1.5 and position x 100 give a label x of (100 + 20 * 1.5) * 1.5 = 195 pixels.
        float ratio = NGG.GetRatio ();
        gsEdit.fontSize = (int)(gs.fontSize * ratio);

        string textDisp = text;
        if (pw)
        {
            textDisp = string.Empty;
            for (int i = 0; i < text.Length; ++i)
            {
                textDisp += '*';
            }
        }

        // 20, 14: left, top padding
        NGG.LabelRatio (NGGUI.LAYOUT.LayoutLT, new Rect (GetPosition ().x + 20 * ratio, GetPosition ().y + 14 * ratio, GetPosition ().width, GetPosition ().height), textDisp, gsEdit);
    }
}
