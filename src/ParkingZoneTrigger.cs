/*
 * Counts the colliders tagged "Player" that are inside this trigger while it is enabled. The zone
 * counts as entered only when exactly four are inside. On an enter that reaches that count, it can
 * send MsgEntered with animationIndex to targetMessage. Enable and Restart reset the count.
 */
using UnityEngine;

	public class ParkingZoneTrigger :MonoBehaviour
	{
		public GameObject targetMessage;
		public int animationIndex;
		public bool bSendMessage = false;
		public  int enteredColliderCount = 0;
		public bool enable = true;
		
		public void Enable (bool v)
		{
			enable = v;
			this.enteredColliderCount  = 0;
		}

		public void Restart ( )
		{
			this.enteredColliderCount  = 0;
		}
		
		// Use this for initialization
		void Start ()
        {
        }
	
		// Update is called once per frame
		void Update ()
        {
	
		}
		
		void OnTriggerEnter (Collider other)
		{
			if ( !enable)
				return;
			if (other.gameObject.CompareTag ("Player")) {
				enteredColliderCount ++;	
			
			}
			if (bSendMessage && IsEnter () && targetMessage) {
				targetMessage.SendMessage("MsgEntered", this.animationIndex);
			}
		}
		
		void OnTriggerExit (Collider other)
		{
			if ( !enable)
				return;
			if (other.gameObject.CompareTag ("Player")) {
				enteredColliderCount --;
				
			}
		}
		
		public bool IsEnter ()
		{
			// Exactly four; a fifth collider makes this false again.
			return (enteredColliderCount == 4);
		}
	}
