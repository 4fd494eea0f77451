/*
 * Immediate-mode pause menu that PauseUI enables. OnEnable collects the camera, the car and the
 * pedals, and OnGUI draws the panel with resume, main menu and restart buttons. Each button sets
 * Time.timeScale back to 1.
 */
using UnityEngine;

public class Pause : MonoBehaviour 
{
	public GUIStyle Bg;
	public GUIStyle Resume;
	public GUIStyle Restart;
	public GUIStyle MainMenu;
	public GameObject Car;
	public GameObject MobileGUI_GasPedal;
	public GameObject MobileGUI_HandBrakePedal;
	public GameObject Cam;
	
	float ScreenX = 1280;
	float ScreenY = 800;
	
	// Runs on each pause, when PauseUI enables this component
	void OnEnable () 
	{
		Cam = GameObject.FindGameObjectWithTag("MainCamera");
		// The camera listener is muted each time this component is enabled; Resume turns it back on.
		Cam.GetComponent<AudioListener>().enabled = false;

		// Needs a CarControl_GUI on the same object to supply the car.
		Car = gameObject.GetComponent<CarControl_GUI>().Car;
		MobileGUI_GasPedal = GameObject.Find("GasPedal");
		MobileGUI_HandBrakePedal = GameObject.Find("HandBrake");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnGUI()
	{
		float RatioX = Screen.width / ScreenX;
		float RatioY = Screen.height / ScreenY;

		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(RatioX, RatioY, 1));
		#region MainMenuGUI
		GUI.Box(new Rect(300,180,740,460),"", Bg);

		// Resume undoes the pause from PauseUI by re-enabling the car, the pedals and
		// CarControl_GUI. It then disables this component so the panel stops drawing.
		if(GUI.Button(new Rect(550,340,260,100),"", Resume))
		{
			Time.timeScale = 1;
			Cam.GetComponent<AudioListener>().enabled = true;
			gameObject.GetComponent<CarControl_GUI>().enabled = true;
			Car.GetComponent<CarControllerV2>().enabled = true;
			MobileGUI_GasPedal.guiTexture.enabled = true;
			MobileGUI_HandBrakePedal.guiTexture.enabled = true;
			gameObject.GetComponent<Pause>().enabled = false;
		}
		else if(GUI.Button (new Rect(400,480,260,100),"",MainMenu))
		{	
			// Time.timeScale is global and survives a scene load, so it is reset before loading.
			Time.timeScale = 1;
			Application.LoadLevel(0);
		}
		else if(GUI.Button (new Rect(680,480,260,100),"",Restart))
		{
			Time.timeScale = 1;	
			Application.LoadLevel(Application.loadedLevel);
		}
		#endregion
	}
}
