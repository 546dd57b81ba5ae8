/*
 * Creates a click-phase DFButton that opens linkURL, starts it with no image, and swaps in the
 * texture from imageURL once the download finishes. This component never draws or updates the
 * button; GetButton hands it to other code and returns null before Start.
 */
using UnityEngine;
using System.Collections;

public class DFLinkButton : MonoBehaviour
{
    public DFGUI.LayOut layout;
    public Rect rect;

    DFButton button;

    public string imageURL;
    public string linkURL;

    public DFButton GetButton()
    {
        return button;
    }
    void Start()
    {
        button = new DFButton(layout, rect, string.Empty, ClickedButton, DFButton.Phase.Click);
        StartCoroutine(DownloadImage());
    }

    IEnumerator DownloadImage()
    {
        WWW www = new WWW(imageURL);
        yield return www;
        // On a download error the button keeps its empty image.
        if (www.error == null)
        {
            button.Init(layout, rect, rect, www.texture, ClickedButton);
        }
    }

    void ClickedButton(DFElement e)
    {
        Application.OpenURL(linkURL);
    }
}
