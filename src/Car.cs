using UnityEngine;

public class Car : MonoBehaviour
{
	public float steer;
	public float throttle;

	public Vector3 startPosition;
	public Quaternion startRotation;

	private float topSpeed = 13.5f;
	private float acceleration = 10.0f;
	private float turnSpeed = 15.0f;

	private float speed;

	//--------------------------------------------------------------------------
	public void Restart()
	{
		transform.position = startPosition;
		transform.rotation = startRotation;

		speed = 0;
		steer = 0;
		throttle = 0;
	}

	//--------------------------------------------------------------------------
	public float GetSpeed()
	{
		return speed;
	}

	//--------------------------------------------------------------------------
	private void Start()
	{
		startPosition = transform.position;
		startRotation = transform.rotation;
	}

	//------------------------------------------------------------------------------
	private void Update()
	{
		// The speed follows the throttle, forward or back, up to topSpeed.
		float diff = throttle * topSpeed - speed;
		speed += Mathf.Sign( diff ) * Mathf.Min( Mathf.Abs( diff ), acceleration * Time.deltaTime );

		// The steer turns the heading in proportion to the speed, so a stopped car doesn't turn.
		float heading = transform.eulerAngles.y + steer * turnSpeed * speed * Time.deltaTime;
		transform.rotation = Quaternion.Euler( 0, heading, 0 );
		transform.position += transform.rotation * Vector3.forward * ( speed * Time.deltaTime );
	}
}
