// Stand-in for the car controller asset, with the flags the game added to it. No wheel physics:
// Speed is the rigidbody's speed in km/h, and Stop holds the car still.
using UnityEngine;

public class CarControllerV2 : MonoBehaviour
{
	public float Speed, maxSpeed, Brake;
	public bool Stop, BrakeCheck, ReverseCheck, ReverseCheck2, ReverseCheck_b;
	public bool useAccelerometerForSteer, steeringWheelControl;

	void Update()
	{
		if (Stop) rigidbody.velocity = Vector3.zero;
		Speed = rigidbody.velocity.magnitude * 3.6f;
	}
}
