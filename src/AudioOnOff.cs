using UnityEngine;

public class AudioOnOff : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Checked once at start, so later changes to the sound preference have no effect here.
		if(Constants.isSoundOn()) 
			audio.Play();
	}

}
