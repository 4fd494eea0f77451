/*
 * Switches emission on or off for every ParticleEmitter in the array; HeliController calls one of
 * these each frame.
 */
using UnityEngine;

public class HoseController : MonoBehaviour {
	
	public ParticleEmitter[] emiiters;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	public void emitOn()
	{
		for(int i=0;i<emiiters.Length;i++)
			emiiters[i].emit=true;
	}
	
	public void emitOff()
	{
		for(int i=0;i<emiiters.Length;i++)
			emiiters[i].emit=false;
	}
}
