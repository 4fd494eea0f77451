using UnityEngine;

/// <summary>
/// Empty placeholder with no behaviour.
/// </summary>
public class Tutorial : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{

	
	}
}
