using UnityEngine;

public class CamTest : MonoBehaviour {
	
	public float val;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Reapplied every frame, so val always overrides the camera's own aspect.
		camera.aspect = val;
	}
}
