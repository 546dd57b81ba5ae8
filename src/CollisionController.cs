/*
 * Holds a damage value that CarController reads on trigger contact.
 */
using UnityEngine;

public class CollisionController : MonoBehaviour
{
	public int demage;
	void Start ()
	{

	}

	void Update ()
	{

	}

	void OnTriggerEnter (Collider collider) {

	}    
}
