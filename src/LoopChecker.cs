using UnityEngine;

/// <summary>
/// Swaps to Cam2 while inside the "LoopdeLoop" collider and back to Cam1 after any other trigger.
/// </summary>
public class LoopChecker : MonoBehaviour 
{
	// Use this for initialization
	public GameObject Cam1;//Should be the main Camera
	public GameObject Cam2;//The other is the LoopCameraRotation
	void Start () 
	{
		// Overrides any Cam1 set in the Inspector.
		Cam1 = GameObject.Find("MainCamera");
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	void OnTriggerEnter(Collider Other)
	{
		if(Other.gameObject.name == "LoopdeLoop")
	    {
		    Cam1.SetActive(false);
		    Cam2.SetActive(true);
	    }
	    else
		    Invoke("CamChanger", 0.5f);
	}
	void CamChanger()
	{
		Cam1.SetActive(true);
		Cam2.SetActive(false);
	}
}
