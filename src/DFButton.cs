/*
 * Turns touches inside the drawn rectangle into a click. Depending on the phase, the click fires
 * when a touch begins, when it ends, or, in Click mode, when an end follows a begin inside the
 * rectangle.
 */
using UnityEngine;
using System;

public class DFButton : DFImage {
	
	public enum Phase {
		Down,
		Up,
		Click
		
	};
	
	protected Phase phase;

	
	public DFButton (DFGUI.LayOut layout, Rect rect, string imageName,
					 DFElement.delClicked function=null,
					 Phase phase=Phase.Click ) : base(layout, rect, imageName, function) {

		this.phase = phase;
	}

	protected override bool UpdateMe(){
		for(int i=0 ; i<DFInput.GetCount() ; ++i ){
			DFTouch touch = DFInput.GetTouch(i);
			if( rtDraw.Contains(touch.position) ){
				
				if(touch.phase == DFTouch.TouchPhase.Began  ) {
					bMouseDown = true;
					
					if( phase == Phase.Down ) {
						Clicked();
					}
				}
				if( touch.phase == DFTouch.TouchPhase.Ended  ) {
					if( phase == Phase.Up ) {
						Clicked();
					} else if( phase == Phase.Click && bMouseDown ) {
						Clicked();
					}
					
					bMouseDown = false;
					// Stops at the first touch ending inside the button, so later touches wait for
					// the next frame.
					return true;
				}
			}
		}
		return false;
		
	}
}
