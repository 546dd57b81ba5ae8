/*
 * A button that shows an on image or an off image and flips its own state on each click before
 * calling its handler.
 */
using UnityEngine;
using NGGUI = NG.NGGUI;



public class NGToggleButton : NGButton {
	string onTextureName;
	string offTextureName;
	Texture txOff;
	
	/// <summary>
	/// Starts on, so a new button shows the on image until Off or a click changes it.
	/// </summary>
	bool clicked = true;


    public NGToggleButton() { }

	public NGToggleButton(NGGUI.LAYOUT layout, Rect rect, string onTextureName, string offTextureName, delegateResult function = null, bool debug=false) : base(layout, rect, onTextureName, function, debug) {
		this.layout = layout;
		txOff = (Texture2D)Resources.Load(offTextureName, typeof(Texture2D));
		this.function = function;
	}
	
	public NGToggleButton(NGGUI.LAYOUT layout, Rect rect, Rect rtArea, string onTextureName, string offTextureName, delegateResult function) : base(layout, rect, rtArea, onTextureName, function) {
		this.layout = layout;
		txOff = (Texture2D)Resources.Load(offTextureName, typeof(Texture2D));
		this.function = function;
	}

    public bool showtest = false;

    
	public void On() { clicked = true; }
	public void Off() { clicked = false; }
	public bool IsOn() { return clicked; }
	
	
	public override void DrawMe(bool showLog = false) {
		if(clicked) {
			if(NGG.ButtonRatio(layout, GetPosition(), GetPosition(rtArea), texture, true)) {
                // The state flips only when a handler is set, so a click on a button with no
                // handler changes nothing. The flip comes before the call, which lets the handler
                // see the new state; NGTab's handler then turns the clicked tab back on.
                if (function != null)
                {
                    Off();
                    function(this);
                }
			}
		} else {
			if(NGG.ButtonRatio(layout, GetPosition(), GetPosition(rtArea), txOff, true)) {
				if(function != null) {
                    On();
					function(this);
				}
			}
		}
	}
}
