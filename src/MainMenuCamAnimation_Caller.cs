using UnityEngine;

/// <summary>
/// Forwards a call, e.g. from an animation event or UI callback, to TestStarter on Cam.
/// </summary>
public class MainMenuCamAnimation_Caller : MonoBehaviour 
{

	public GameObject Cam;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void Call_CamAnimation()
	{
		// Cam must carry a TestStarter component, otherwise GetComponent returns null and the call
		// throws.
		Cam.GetComponent<TestStarter>().MainMenuAnimation();
	}
}
