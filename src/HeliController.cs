 /*
  * Plays its audio at start when sound is on. Each frame it turns the hose emitters on or off from
  * isFireOn and points arrow at target. While destroy is set, it keeps pushing the rigidbody with
  * a fixed force.
  */
 using UnityEngine;

public class HeliController : MonoBehaviour {
	
	public HoseController hose;

	public bool isFireOn;

	public GameObject target;

	public string side;
	public Transform arrow;
	
	public bool destroy;


	// Use this for initialization
	void Start () 
	{
		if(Constants.isSoundOn())
		audio.Play();		
	}

	void Update () 
	{
	
		if(isFireOn)
			hose.emitOn();
		else
			hose.emitOff();
	
		calculateDirectionAngle();
		
		if(destroy)
		{
			DestroyIt();
		}
	}
	
	void DestroyIt()
	{
		rigidbody.AddForce(40,20,60);
	}
	
	void calculateDirectionAngle()
	{
		arrow.LookAt(target.transform.position);
	}
}
