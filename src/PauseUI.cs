/*
 * Immediate-mode race controls. OnGUI draws a pause button, forward and reverse gear buttons and a
 * held boost button. Update keeps this object's MotionBlur in step with the Blur flag that the
 * boost sets.
 */
using UnityEngine;

public class PauseUI : BaseUI 
{
	public float Speed;
	private int Forward_Gear_width = 180;
	private int Reverse_Gear_width = 0;
	public GUISkin CarControlGUI;
	public GameObject Pause;
	public GameObject Car;
	public GameObject MobileGUI_GasPedal;
	public GameObject MobileGUI_HandBrakePedal;
	public GameObject GameManager;
	public bool Forward = true;
	public bool Blur = false;
	
	float ScreenX = 1280;
	float ScreenY = 800;
	

	// Use this for initialization
	void Start () 
	{
		GameManager = GameObject.Find("GameManager");
		Car = GameObject.FindGameObjectWithTag("Player");
		MobileGUI_GasPedal = GameObject.Find("GasPedal");
		MobileGUI_HandBrakePedal = GameObject.Find("HandBrake");
		Forward = true;
		Forward_Gear_width = 180;
		Reverse_Gear_width = 0;
		Speed = Car.GetComponent<CarBooster>().Speed;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Blur)
		{
			gameObject.GetComponent<MotionBlur>().enabled = true;
		}
		else
		{
			gameObject.GetComponent<MotionBlur>().enabled = false;
		}
	}
	
	void OnGUI()
	{
		float RatioX = Screen.width / ScreenX;
		float RatioY = Screen.height / ScreenY;

		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(RatioX, RatioY, 1));
	
		// Freezes time, hands drawing to the Pause component, and disables car input and the
		// pedals until Resume in Pause restores them.
		if(GUI.Button(new Rect(1120,15,140,70),"",CarControlGUI.customStyles[0]))
		{
			Time.timeScale = 0;
			gameObject.GetComponent<Pause>().enabled = true;
			gameObject.GetComponent<CarControl_GUI>().enabled = false;
			Car.GetComponent<CarControllerV2>().enabled = false;
			MobileGUI_GasPedal.guiTexture.enabled = false;
			MobileGUI_HandBrakePedal.guiTexture.enabled = false;
		}
		
		else if(GUI.Button(new Rect(20,450,Forward_Gear_width,280),"",CarControlGUI.customStyles[1]))
		{
			Forward = false;
			Forward_Gear_width = 0;
			Reverse_Gear_width = 180;
		}
		else if(GUI.Button (new Rect(20,450,Reverse_Gear_width,280),"",CarControlGUI.customStyles[2]))
		{
			Forward = true;
			Forward_Gear_width = 180;
			Reverse_Gear_width = 0;
		}
		else if(GUI.RepeatButton(new Rect(1080,320,150,150),"",CarControlGUI.customStyles[3]))
		{
			// While the button is held, the car's velocity is set on each GUI event to this
			// object's forward direction times Speed.
			Car.rigidbody.velocity = transform.forward * Speed;
			Blur = true;
		}
		else if(!GUI.RepeatButton(new Rect(1080,320,150,150),"",CarControlGUI.customStyles[3]))
		{
			Blur = false;
		}
	}
	
	void OnPause()
	{
		Pause.SetActive(true);
	}
}
