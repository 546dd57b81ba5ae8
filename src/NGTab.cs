/*
 * Keeps exactly one toggle button selected: every added button reports its clicks to the tab,
 * which turns that button on and the rest off, and the selected button is drawn last.
 */
using UnityEngine;
using NGGUI = NG.NGGUI;


public class NGTab : NGElement {
	NGElement clickedButton;

	public NGTab(NGGUI.LAYOUT layout, Rect rect) : base(layout, rect) {
	}

	/// <summary>
	/// Walks the children from last to first and skips the selected one, then draws it at the end
	/// so it is painted over its neighbours.
	/// </summary>
	public override void DrawChils() {
		if(childs.Count <= 0)
			return;

		for (int i=childs.Count-1; 0<=i; i--) {
			NGElement child = childs[i];

			if(clickedButton == child)
				continue;

			child.Draw();
		}

		clickedButton.Draw();
	}


	public void Add(NGToggleButton element) {
		base.Add(element);
		element.function += ClickedTabButton;
		// Every Add reselects the first child, so after setup the first tab is on until ClickTab
		// or a click changes it.
		ClickedTabButton(childs[0]);
	}

	public void ClickTab(int index) {
		if(index < 0 || childs.Count <= index)
			return;

		ClickedTabButton(childs[index]);
	}

	void ClickedTabButton(NGElement toggle) {
		clickedButton = toggle;

		foreach(NGToggleButton element in childs) {
            if (element == toggle) element.On();
            else element.Off();
        }
	}
}
