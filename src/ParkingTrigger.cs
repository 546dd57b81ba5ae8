/*
 * Leads the car named "DorvotroCar" through a sequence of parking zones and activates only the
 * current zone. Update times how long the current zone reports IsEnter while the car faces roughly
 * the zone's way. After more than 0.2 s it calls Success, which moves to the next zone. With
 * randomParkingZone, one random zone is both the current step and the last one.
 */
using UnityEngine;

public class ParkingTrigger : MonoBehaviour {

	public bool randomParkingZone = false;
	public ParkingZoneTrigger[] parkingZone;
	public bool bSendMessage = false;
	
	Car car;
	int currStep = 1;
	
	int successStep = 0;
	int totalStep = 1;
	
	float parkingTime = 0.0f;
	
	public void RestartZone () {
		foreach (ParkingZoneTrigger v in parkingZone) {
			v.Restart ();	
		}
	}
	
	public void Restart () {
		Init ();
	}
	
	void Init () {
		currStep = 1;
		successStep = 0;
		if (randomParkingZone) {
			// The int overload excludes the upper bound, so the step falls in 1..Length.
			int randomStep = Random.Range (1, this.parkingZone.Length+1);
			ShowParkingZone (randomStep);
			totalStep = randomStep;	
			currStep = randomStep;
		} else {
			ShowParkingZone (1);
		}
	}
	
	void Start () {
		
		car  = (Car)GameObject.Find ("DorvotroCar").GetComponent (typeof(Car));
		totalStep = parkingZone.Length;			
		
		Init ();
	}
		
	
	void Update () {		
		if (successStep == currStep) {
			return ;
		}
		if ( 0 < parkingZone.Length && parkingZone[currStep-1].IsEnter ()) {

			// Yaw wraps, so car 350 and zone 10 give 340, which passes the diff > 270 test.
			float diff = Mathf.Abs( car.transform.eulerAngles.y - parkingZone [currStep - 1].transform.eulerAngles.y);
			if (diff < 90 || diff > 270) {
				if (0.2f < parkingTime) {
					Success ();
					parkingTime =0.0f;
				} else {
					parkingTime += Time.deltaTime;
				}
			}
		} else {
			parkingTime = 0.0f;
		}		
	}
	
	void ShowParkingZone (int step ) {
		for (int i = 0; i < parkingZone.Length; i++) {
			if (step == i + 1) {
				parkingZone [i].gameObject.SetActive (true);
				parkingZone [i].Enable (true);
			} else {
				parkingZone [i].gameObject.SetActive (false);
			}
		}
	}
	
	void Success () {
		int next = 0;
		// On the last step next equals currStep, so successStep == currStep and Update stops
		// checking.
		if (currStep == totalStep) {
			next = currStep;
		} else {
			next = currStep + 1;
			ShowParkingZone( next);
		}
		if (this.bSendMessage) {
			this.SendMessage("MsgEntered", currStep);
		}

		parkingZone [currStep - 1].Enable (false);
		this.successStep = currStep;	
		currStep = next;	
	}

}
