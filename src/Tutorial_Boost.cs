using UnityEngine;

public class Tutorial_Boost : MonoBehaviour 
{
	public GameObject BoostMessage;
	private bool check;
	// Use this for initialization
	void Start () 
	{
		check = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// Shows the boost message once, the first time Car1 enters the trigger after load.
	/// </summary>
	void OnTriggerEnter(Collider OtherObject)
	{
		if(check && OtherObject.gameObject.name == "Car1")
		{
			BoostMessage.SetActive(true);
			check = false;
		}
	}
}
