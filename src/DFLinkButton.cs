using UnityEngine;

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
    }

    void ClickedButton(DFElement e)
    {
    }
}
