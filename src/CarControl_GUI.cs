using UnityEngine;

/// <summary>
/// The IMGUI controls' object: names the car that Pause and PauseUI turn off and on.
/// </summary>
public class CarControl_GUI : MonoBehaviour {
	
	public GameObject Car;
}
