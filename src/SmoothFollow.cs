/*
 * Places the camera each LateUpdate on an orbit around target, distance units away. Yaw is target
 * yaw plus rotationY, and pitch is target pitch plus angle, damped through oldAngle. Drag and
 * Rotate change rotationY and angle. ChangeDistance sets wantedDistance, which non-smooth mode
 * moves toward at distanceSpeed. Smooth mode takes distance from the car's speed and damps the
 * yaw.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	
	public GUIText textDebug;
	
	public float oldAngle;
	public Transform target;
	public float distance = 9.0f;
	public float height = 2.0f;
	public float targetHeight = 1.0f;
	public float angle = 25.0f;
        
	public float heightDamping = 2.0f;
	public float rotationDamping= 3.0f;
	public float distanceSpeed = 15.0f;

	public float rotationY;
	public float maxDistance;
	public float minDistance;
	
	private float wantedDistance;
	
	public bool smoothMode = false;
	
	float dragSpeedX = 10.0f;
	float dragSpeedY = 10.0f;
	
	bool enablePanning = false;
	
	Vector2 oldPosition;
	
	Car car;
	
	public void ChangeDistance (float dist) {
		Debug.Log ("ChangeDistance : " + dist);
		this.wantedDistance = dist;
	}
	
	public void StartPan (Vector2 position) {
		this.oldPosition = position;
	}
	
	public void DragStart (Vector2 position) {
		this.oldPosition = position;
		this.enablePanning = true;
	}	

	public void Drag (Vector2 position) {
		if ( !enablePanning)
			return;
		
		Vector2 dragDistance = position - this.oldPosition;
		
		this.oldPosition = position;
		
		float x = dragDistance.x;
		float y = dragDistance.y;
		rotationY += x * dragSpeedX * Time.deltaTime;		
		angle += y * dragSpeedY * Time.deltaTime;
		
		// Clamps the pitch offset to 20..80 degrees.
		angle = Mathf.Min (Mathf.Max (20, angle), 80);
	}
	
	public void DragEnd () {
		this.enablePanning = false;
	}
	
	public void Rotate (float x, float y) {
		// Yaw is set outright but pitch is added, and this path skips the 20..80 clamp.
		this.rotationY = x;
		angle += y;
	}
	
	// Use this for initialization
	void Start () {
		GameObject carObj = GameObject.Find ("DorvotroCar");
		if (carObj)
			car = (Car)carObj.GetComponent (typeof (Car));
		wantedDistance = distance;
	}
	
	public void SetSmoothMode (bool on) {
		this.smoothMode = on;
	}
	
	public void EnablePanning(bool enable){
		this.enablePanning = enable;
	}
	
	void DebugPrint (string text) {
		if (this.textDebug  )
			this.textDebug.text = text;
	}
	
	void Update () { 
	}
        
      void LateUpdate ()
      {
		if (!target)
                return;
		
		float currentRotationAngle = this.target.eulerAngles.y + rotationY;
		
		float currentHeight = this.target.position.y + height;
					
		float currentAngle = transform.eulerAngles.y;

		float currentTargetHeight = transform.position.y;
		
		if (smoothMode) {
			if (car) {
				float speed = car.GetSpeed ();
				// Linear in speed: 0 gives minDistance and 13.5 gives maxDistance. With min 5 and
				// max 10, speed 6.75 gives 7.5.
				distance = minDistance + (maxDistance - minDistance) * speed / 13.5f;			
			}

			// Damp the rotation around the y-axis
			currentAngle = Mathf.LerpAngle (currentAngle, currentRotationAngle, rotationDamping * Time.deltaTime);
		} else {			
			if (wantedDistance != distance) {
			
				float	s = Mathf.Sign (wantedDistance - distance);

				// Example: distance 9, wanted 10, speed 15, dt 0.1 gives 10.5. The sign of the gap
				// flips, so distance snaps to 10 and does not oscillate.
				distance += Time.deltaTime * distanceSpeed * s;
					
				if ( s != Mathf.Sign (wantedDistance - distance)) {
						
					distance = wantedDistance;
				
				}
			}
			currentAngle = currentRotationAngle;
		}
		
		currentTargetHeight = currentHeight;
		
		
		// oldAngle carries last frame's damped pitch, so pitch changes ease in over frames.
		float newAngle = Mathf.LerpAngle (oldAngle,target.rotation.eulerAngles.x + angle,  rotationDamping * Time.deltaTime);
				
		Quaternion ro =  Quaternion.Euler (newAngle, currentAngle, 0);
		
		oldAngle = newAngle;
		
		transform.position = target.position;
		// Moves the camera back from the target along the rotated forward axis.
		transform.position -= ro * Vector3.forward * distance;
		
		// Always look at the target
		
		Vector3 targetPos = target.transform.position;
		// currentTargetHeight is target y plus height, so the camera looks at target y + height +
		// targetHeight.
		targetPos.y = currentTargetHeight +targetHeight;
		transform.LookAt (targetPos);
        }


}
