/*
 * Checkpoint trigger that reacts only to the object named Car1. In Tutorial_Level, its first hit
 * switches tutorial banners, stops the car, hides the marker and freezes time. Elsewhere, each hit
 * plays the checkpoint sound when sound is on and destroys the marker half a second later.
 */
using UnityEngine;

public class CheckPoints : MonoBehaviour {

	public GameObject N_GUI;
	public bool check;

	public bool Arrow_Destroyer;
	public GameObject Boost_Arrow;

	public GameObject Cam;
	public GameObject Car;

	public AudioClip CheckpointSound;


	// Use this for initialization
	void Start () {
		N_GUI = GameObject.Find ("UI Root");
		check = true;
		Car = GameObject.Find ("Car1");
		CheckpointSound = GameObject.Find ("GameManager").GetComponent<GameManager> ().CheckPoint;
	}
	
	// Update is called once per frame
	void Update () {

	}


	void OnTriggerEnter (Collider Other){

		if (Application.loadedLevelName == "Tutorial_Level") {

			if (Other.gameObject.name == "Car1" && check == true) {

				N_GUI.GetComponent<NGUI_inGameController> ().Bannner [14].SetActive (true);
				N_GUI.GetComponent<NGUI_inGameController> ().Bannner [18].SetActive (false);
				N_GUI.GetComponent<NGUI_inGameController> ().Bannner [19].SetActive (false);
				N_GUI.GetComponent<NGUI_inGameController> ().Bannner [17].SetActive (true);

				Car.GetComponent<CarControllerV2>().Stop = true;



				// Invoke runs on scaled time, so with timeScale set to 0 below, AllowCar fires
				// only after something restores time.
				Invoke ("AllowCar", 0.5f);

				if (Other.gameObject.name == "Car1") {

					gameObject.GetComponent<MeshRenderer> ().enabled = false;

					Time.timeScale = 0f;


				}

				check = false;
				
			}

		}
		
		else {
		if (Other.gameObject.name == "Car1") {

				if(Constants.isSoundOn()){
					audio.PlayOneShot(CheckpointSound,1f);
				}

				Destroy (gameObject, 0.5f);

		}
	}
	}

	void AllowCar(){

		Car.GetComponent<CarControllerV2> ().Stop = false;
	}

}
