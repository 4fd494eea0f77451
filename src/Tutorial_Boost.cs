using UnityEngine;

public class Tutorial_Boost : MonoBehaviour 
{
	public GameObject BoostMessage;
	private bool check;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// check is never set to true in the code shown, so this message needs it set from outside.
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
