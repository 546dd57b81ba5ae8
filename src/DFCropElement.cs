/*
 * Draws a cropped part of a texture stretched over the element's rectangle.
 */
using UnityEngine;

public class DFCropElement : DFElement {

	Rect rtCrop;
	
	public DFCropElement (	DFGUI.LayOut layout,
	                   		Rect rect,
							Rect rtCrop,
					   		string imageName,
					   		DFElement.delClicked function=null ) : base(layout, rect, imageName, function) {
		
		this.rtCrop = rtCrop;
	}
	
	protected override void DrawMe(){
		if( texture == null ) {
			return;
		}
		
		// rtCrop is read as texture fractions, with width and height as right and bottom edges: x
		// 0.25 and width 0.75 show only the middle half.
		float ratioX = (rect.width/(rtCrop.width-rtCrop.x));
		float ratioY = (rect.height/(rtCrop.height-rtCrop.y));
						 
		GUI.BeginGroup(GetDrawRect());
		GUI.DrawTexture(new Rect(	- rtCrop.x * ratioX,
									- rtCrop.y * ratioY,
									ratioX,
									ratioY), texture);
		GUI.EndGroup();
	}

}
