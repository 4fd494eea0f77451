using UnityEngine;

public class Speed : MonoBehaviour {
	
	
	public GameObject Car;
	// Use this for initialization
	void Start () 
	{
		// Looks for the object named "Car1" only; with no match the label is never updated.
		Car = GameObject.Find("Car1");
	}
	
	// Update is called once per frame
	void Update () 	
	{
		if(Car != null)
		{
			// Rounded up, so 0.1 shows as 1.
			gameObject.GetComponent<UILabel>().text = "" + Mathf.CeilToInt(Car.GetComponent<CarControllerV2>().Speed);
		}
	}
}
