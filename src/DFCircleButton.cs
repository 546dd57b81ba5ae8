/*
 * Implements a dial that a touch rotates around its centre. A touch beginning within radius is
 * tracked by id, and each move adds the angle swept around the centre, reported through
 * ChangedAngle. Ending the touch calls delUp. Once released, the angle eases back to zero at aps
 * degrees per second, and DrawMe draws the texture turned by that angle.
 */
using UnityEngine;
using System;

public class DFCircleButton : DFButton {
	
	DFElement.delClicked delUp;
	DFElement.delClicked delDown;
	DFElement.delClicked delMove;	
	
	public delegate void delChangedAngle(float anlge) ;
	
	delChangedAngle ChangedAngle;
	
	int radius;
	
	float angle;
	float aps=360;
	
	Vector3 oldPosistion;
	
	public DFCircleButton (DFGUI.LayOut layout, Rect rect, 
	                       int radius,
	                       string imageName,
					  	   DFElement.delClicked delDown,
					  	   DFElement.delClicked delUp,
					  	   DFElement.delClicked delMove,
					  	   DFElement.delClicked function=null ) : base(layout, rect, imageName, function, Phase.Click) {

		this.delUp = delUp;
		this.delDown = delDown;
		this.delMove = delMove;
		this.radius  = radius;
	}
	
	public void ChangeAngle(float angle) {
		this.angle = angle;
	}
	
	public void ChangeAPS(float aps) {
		this.aps = aps;
	}
	
	public void SetChangedAngle(delChangedAngle function) {
		ChangedAngle = function;
	}
	
	protected override void DrawMe(){
	    if( false == show ){
	    	return;
	    }
	    
		if( texture != null ) {

			Rect realRect = DFGUI.ToReal( GetDrawRect() );
			Vector2 pivotPoint = new Vector2(	realRect.x + (realRect.width/2) -0.5f,
												realRect.y + (realRect.height/2)-0.5f);
		    GUIUtility.RotateAroundPivot(angle, pivotPoint);
		    GUI.DrawTexture(GetDrawRect(), texture);
		    // Rotating back restores the GUI matrix so later elements draw upright.
		    GUIUtility.RotateAroundPivot(-angle, pivotPoint);
		    
		}
	}
	

	
	protected override bool UpdateMe(){
		
		Vector3 center = new Vector3(	rtDraw.x+(rtDraw.width/2),
										rtDraw.y+(rtDraw.height/2),
										0);
		
		
		
		
		for(int i=0 ; i<DFInput.GetCount() ; ++i ){
			DFTouch touch = DFInput.GetTouch( i );
			Vector3 v3 = new Vector3( touch.position.x, touch.position.y, 0 );
			Vector3 distFromCenter = center - v3;
			
			if( distFromCenter.magnitude <= radius ) {
							
				if( touch.phase == DFTouch.TouchPhase.Began ){
					bMouseDown = true;
					id = touch.id;
					
					// delDown and delUp are called without a null check, so both must be given.
					delDown( this );
					oldPosistion = v3;
				}
				if( (touch.id==id) && 
				    (touch.phase == DFTouch.TouchPhase.Ended ) ) {
					if( phase == Phase.Click && bMouseDown ) {
						delUp(this);
						Clicked();
					}

					bMouseDown = false;
					
					id = -1;
					
					return true;
				}
			}

			// A tracked touch ending outside the radius still releases the dial.
			if( (touch.id == id) && 
			    (touch.phase == DFTouch.TouchPhase.Ended) ) {
				delUp(this);
				bMouseDown = false;
				id = -1;
				return true;
			}

			if( (touch.id == id) && 
			    (touch.phase == DFTouch.TouchPhase.Moved) ) {
				Vector3 oldDist = oldPosistion - center;
				Vector3 newDist = new Vector3( touch.position.x, touch.position.y ) - center;
				
				oldDist.Normalize();
				newDist.Normalize();
				
				// Acos gives only an unsigned angle, so the cross product's z sign sets the
				// direction.
				Vector3 c = Vector3.Cross(newDist, oldDist);

				float val = Vector3.Dot(oldDist, newDist);
				
				float a = Mathf.Acos(val) * Mathf.Sign(-c.z);
				// Rounding can push the dot product just past ±1, making Acos return NaN, so that
				// step counts as no turn.
				if( float.IsNaN(a)) {
					a = 0;
				}
				
				angle += a*180/3.14f;
				angle = Mathf.Min(Mathf.Max(angle, -360f), 360f);
				oldPosistion = v3;
				
				if( ChangedAngle != null ) {
					ChangedAngle(angle);
				}
				
				return true;
			}
		}
		
		if( (bMouseDown==false) && angle != 0) {
			// At 10 degrees with aps 360 and 0.016 s frames, the angle drops to 4.24, then would
			// reach -1.52, so the sign change snaps it to 0.
			var nextAngle = angle - Mathf.Sign(angle)*aps * Time.deltaTime;
			if( Mathf.Sign(angle) != Mathf.Sign(nextAngle) ) {
				angle = 0;
			} else {
				angle = nextAngle;
			}
			
			if( ChangedAngle != null ) {
				ChangedAngle(angle);
			}
		}
		
		
		return false;
	}
}
