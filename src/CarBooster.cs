using UnityEngine;

/// <summary>
/// The car's nitro speed, set by GameManager from the car and its engine level.
/// </summary>
public class CarBooster : MonoBehaviour {
	
	public float Speed;
}
