/*
 * Puts the given texts into a heading label and a details label.
 */
using UnityEngine;

public class DescriptionUiController : MonoBehaviour {

	public UILabel heading;
	public UILabel details;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	public void setDescription(string h,string d)
	{
	
			heading.text=h;
			details.text=d;
	}
}
