/*
 * Ends the run when the car enters a damaging "Out" trigger (fail screen) or the finish trigger
 * (success screen), then asks the GameManager on "Main Camera" for a full-screen ad. At start it
 * shrinks the car and the camera's follow distance by EasyRatio.
 */
using UnityEngine;

public class CarController : MonoBehaviour
{
	public bool useKeyborkd;
	public bool useKeyHandler;
	public float EasyRatio=0.8f;
	
	void OnTriggerEnter (Collider collider) {
	   Debug.Log("OnTriggerEnter : " + collider.name);
		if( collider.tag == "Out") {
			int demage=0;
			CollisionController obj = (CollisionController)collider.gameObject.GetComponent(typeof(CollisionController));
			if(obj) {
				demage = obj.demage;
			}
			// An Out trigger with no CollisionController, or with zero damage, is ignored.
			if( 0 < demage) {
				GameObject mainCamera = GameObject.Find("Main Camera");
				if( mainCamera != null ) {
					GameGUI gameGUI = mainCamera.GetComponent<GameGUI>();
					if( gameGUI != null ) {
						gameGUI.ShowFail();
					}
				}
				ShowFullAd();
			}
		} else if( collider.tag == "Finish") {
			Debug.Log("Success");
			GameObject mainCamera = GameObject.Find("Main Camera");
			if( mainCamera != null ) {
				GameGUI gameGUI = mainCamera.GetComponent<GameGUI>();
				if( gameGUI != null ) {
					gameGUI.ShowSuccess();
				}
			}
			ShowFullAd();
		}
	}
	
	void ShowFullAd() {
    	GameObject obj = GameObject.Find("Main Camera");
    	if( obj != null) {
    	    GameManager manager = obj.GetComponent<GameManager>();
        	manager.ShowFullAd();
        	print("Show full");

    	}
	}	

	public void OnCollisionEnter (Collision collisionInfo) {
		int demage=0;
		CollisionController obj = (CollisionController)collisionInfo.gameObject.GetComponent(typeof(CollisionController));
		if(obj) {
			demage = obj.demage;
		}
	}

	void GetInput () {
	    float steer = Input.GetAxis("Horizontal");
	    float throttle = 0;
	    if( useKeyborkd ) {
		    throttle = Input.GetAxis("Vertical");
	        // Any axis value beyond 0.01, such as 0.3 or -0.02, becomes full throttle of 1 or -1,
	        // and smaller values give 0.
	        if( 0.01f < Mathf.Abs(throttle)) {
		        throttle = 1f * Mathf.Sign(throttle);
            } else {
                throttle = 0;
            }
		}

		Car car = GetComponent<Car>();
		if(car != null) {
			if( useKeyHandler) {
				car.steer = steer;
			} 
			if( useKeyborkd ) {
				car.throttle = throttle;
			}
		}
	}
	
	void OnGUI() {
	}
	
	void Start() {
	    // This overrides inspector settings, so keyboard control stays off unless the flags are
	    // set again after Start.
	    useKeyborkd = false;
	    useKeyHandler = false;
		
		Car car = GetComponent<Car>();
		if(car != null) {
			car.transform.localScale *= EasyRatio;
		}

		GameObject cameraFollow = GameObject.Find("Main Camera");
		if( cameraFollow != null ) {
			SmoothFollow smoothFollow = cameraFollow.GetComponent<SmoothFollow>();
			// The same ratio keeps the framing: with 0.8 a distance of 10 becomes 8.
			smoothFollow.ChangeDistance( smoothFollow.distance * EasyRatio);
		}

	}
	
	void Update () {
		GetInput();
	}
}
