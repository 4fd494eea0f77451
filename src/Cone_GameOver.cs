using UnityEngine;

/// <summary>
/// Ends the run 0.5 s after the car hits a cone, through the scene's GameOverCollider.
/// </summary>
public class Cone_GameOver : MonoBehaviour {
	
	public GameObject GameOver;

	
	// Use this for initialization
	void Start () {
		// Looked up by name, so the scene must contain an object called "GameOverCollider".
		GameOver = GameObject.Find ("GameOverCollider");

	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnCollisionEnter(Collision OtherObject){
		if (OtherObject.gameObject.name == "Car1") {
		
			Invoke("GameOver_D",0.5f);

		}

	}

	void GameOver_D(){
		GameOver.GetComponent<CarFall_GameOver> ().Cone_GameOver ();
	}

}
