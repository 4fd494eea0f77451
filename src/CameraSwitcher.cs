using UnityEngine;

/// <summary>
/// Hands the view from the intro camera to the play camera when SceneController starts play.
/// </summary>
public class CameraSwitcher : MonoBehaviour {
	
	public GameObject firstCam;
	public GameObject playCam;
	
	void DoFade()
	{
		firstCam.SetActive(false);
		playCam.SetActive(true);
	}
}
