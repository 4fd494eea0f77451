/*
 * Stores a level's first camera transform, target and time limit, and steps its particles: turn 1
 * moves emission from particles[0] to [1], turn 2 from [1] to [2], and turn 3 stops [2]; any other
 * turn changes nothing.
 */
using UnityEngine;

public class LevelMetaGamePlay : MonoBehaviour {

	public Transform firstcamTransform;
	public Transform target;
	public ParticleSystem[] particles;
	public float levelTime = 5f;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	public void Reduce(int turn)
	{
		if(turn==1)
		{	particles[0].loop = false;
			particles[0].enableEmission=false;
			particles[1].enableEmission=true;
			particles[1].gameObject.SetActive(true);
		}
		else if(turn==2)
		{
			particles[1].enableEmission=false;
			particles[2].enableEmission=true;
			particles[2].gameObject.SetActive(true);
		}
		else if(turn==3)
		{
			particles[2].enableEmission=false;
		}
	}
}
