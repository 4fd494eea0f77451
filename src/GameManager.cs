/*
 * Sets up a driving level when its scene starts: it reads the saved car choice and mission/level
 * from PlayerPrefs, turns on the matching car body and level object, records the level being
 * played, and then applies the car's upgrade levels to speed, boost, fuel and brake values. Start
 * looks up the car, camera, pedal and GUI objects that Car_Upgradation, GameOver and ShutBanner
 * use. FuelTime, set during upgrading, drives both the GameOver coroutine, which ends the run
 * after that many seconds, and the RemainingTimeChecker countdown. OnGUI scales immediate-mode GUI
 * to an 1280x800 reference, and CameraViewChanger steps through four views.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {
	
	 
	public  int StartingTime;
	public  static  int GameOver_Check;
	public  GUIStyle GameTime;
	/// <summary>
	/// Reference resolution for OnGUI scaling; on a 2560x1600 screen both scale factors come out as
	/// 2.
	/// </summary>
	private float ScreenX=1280f;		
	private float ScreenY=800f;
	public GameObject Level;
	/// <summary>
	/// Seconds the run lasts, set from the fuel upgrade level 0 to 4 as 40, 50, 60, 80 or 105; a
	/// stored level outside 0 to 4 leaves the previous value in place.
	/// </summary>
	public  int FuelTime;
	/// <summary>
	/// Paired with FuelTime in every fuel table; a higher fuel level gives a smaller value.
	/// </summary>
	public float FuelDecrase;
	public float Positiondecrease;
	/// <summary>
	/// View that the next CameraViewChanger call leaves, kept in 1 to 4.
	/// </summary>
	public int CurrentCam;
	public AudioClip RemainingTime;
	/// <summary>
	/// Indexed by LevelNo minus 1 across all missions, so mission 3 needs at least 30 entries.
	/// </summary>
	public GameObject[] Levels;
	public GameObject InGame_GUI;
	public GameObject GameOver_Dialouge;
	public GameObject NGUI;
	public  GameObject Car;
	public  GameObject Cam;
	public	GameObject MobileGUI_GasPedal;
	public	GameObject MobileGUI_HandBrakePedal;
	public	GameObject N_GUI;
	public  GameObject Tutorial_Level;
	public GameObject Building_1;
	public GameObject[] CarBody;
	/// <summary>
	/// Cams[0] is switched by enabling its Camera component, while Cams[1] to Cams[3] are switched
	/// by SetActive.
	/// </summary>
	public GameObject[] Cams;
	/// <summary>
	/// Makes the first RemainingTimeChecker tick seed StartingTime from FuelTime.
	/// </summary>
	public  bool firsttime;
	public AudioClip GameMusic;
	public AudioClip CheckPoint;
	void OnAwake()
	{
	}
	
	void Start () 
	{
		Cam=GameObject.FindGameObjectWithTag("MainCamera");
		// Removes the object named Music before this object's own AudioSource is started.
		Destroy(GameObject.Find("Music"));
		if(Constants.isMusicOn())
		{
			audio.Play();
		}
		// The banner is hidden only when an object tagged Admob exists.
		GameObject Admob=GameObject.FindGameObjectWithTag("Admob");
		if(Admob!=null)
		{
			Admob.SendMessage("HideBanner");	
		}
		Car=GameObject.FindWithTag("Player");
		N_GUI=GameObject.Find("UI Root");
		
		
		if(Constants.isMusicOn())
		{
			audio.Play();
		}
		// timeScale is global and GameOver sets it to 0, so it has to be restored here or a new
		// run would start frozen.
		Time.timeScale=1;
		// Only values 1 to 4 show a body; any other stored value leaves every CarBody inactive.
		// Car 1 maps to CarBody[0], and so on; the tutorial always shows car 1.
		switch (Application.loadedLevelName=="Tutorial_Level" ? 1 : PlayerPrefs.GetInt("Car"))
		{
			case 1:
			CarBody[0].SetActive(true);
			break;	
			case 2:
			CarBody[1].SetActive(true);
			break;
			case 3:
			CarBody[2].SetActive(true);
			break;
			case 4:
			CarBody[3].SetActive(true);
			break;
		}	
		
		
		// Searched again after a body is activated, because tag searches only find active objects.
		Car=GameObject.FindGameObjectWithTag("Player");
		InGame_GUI=GameObject.Find("InGame_GUI");
		MobileGUI_GasPedal=GameObject.Find("GasPedal");
		MobileGUI_HandBrakePedal=GameObject.Find("HandBrake");
		NGUI=GameObject.Find("UI Root");
		firsttime=true;
		CurrentCam=1;
		if(Application.loadedLevelName!="Tutorial_Level")
		{
			// Mission 1 levels 1 to 10 use Levels[0..9] and store LevelBeingPlayed 1 to 10.
			// Mission 2 uses Levels[10..19] and stores 11 to 20; the level screen saves its LevelNo
			// over all missions (11 to 20), so the switch reads LevelNo-10. Mission 3 levels 21 to 30
			// use Levels[20..29] and store LevelNo itself.
			if(PlayerPrefs.GetInt("MissionSelected")==1)
			{
				// A LevelNo outside 1 to 10 activates no level and leaves LevelBeingPlayed at its
				// old stored value.
				switch (PlayerPrefs.GetInt("LevelNo"))
				{
					case 1:
					Levels[0].SetActive(true);	
					PlayerPrefs.SetInt("LevelBeingPlayed",1);
					break;	
					case 2:
					Levels[1].SetActive(true);
					PlayerPrefs.SetInt("LevelBeingPlayed",2);
					break;
					case 3:
					Levels[2].SetActive(true);
					PlayerPrefs.SetInt("LevelBeingPlayed",3);
					break;
					case 4:
					Levels[3].SetActive(true);	
					PlayerPrefs.SetInt("LevelBeingPlayed",4);
					break;
					case 5:
					Levels[4].SetActive(true);	
					PlayerPrefs.SetInt("LevelBeingPlayed",5);
					break;
					case 6:
					Levels[5].SetActive(true);	
					PlayerPrefs.SetInt("LevelBeingPlayed",6);
					break;
					case 7:
					Levels[6].SetActive(true);	
					PlayerPrefs.SetInt("LevelBeingPlayed",7);
					break;
					case 8:
					Levels[7].SetActive(true);	
					PlayerPrefs.SetInt("LevelBeingPlayed",8);
					break;
					case 9:
					Levels[8].SetActive(true);	
					PlayerPrefs.SetInt("LevelBeingPlayed",9);
					break;
					case 10:
					Levels[9].SetActive(true);	
					PlayerPrefs.SetInt("LevelBeingPlayed",10);
					break;
				}
			}
			else if(PlayerPrefs.GetInt("MissionSelected")==2)
			{
				// For example, LevelNo 13 gives case 3, which activates Levels[12] and stores 13.
				switch (PlayerPrefs.GetInt("LevelNo")-10)
				{
					case 1:
					Levels[10].SetActive(true);	
					PlayerPrefs.SetInt("LevelBeingPlayed",11);
					break;	
					case 2:
					Levels[11].SetActive(true);
					PlayerPrefs.SetInt("LevelBeingPlayed",12);
					break;
					case 3:
					Levels[12].SetActive(true);
					PlayerPrefs.SetInt("LevelBeingPlayed",13);
					break;
					case 4:
					Levels[13].SetActive(true);	
					PlayerPrefs.SetInt("LevelBeingPlayed",14);
					break;
					case 5:
					Levels[14].SetActive(true);	
					PlayerPrefs.SetInt("LevelBeingPlayed",15);
					break;
					case 6:
					Levels[15].SetActive(true);	
					PlayerPrefs.SetInt("LevelBeingPlayed",16);
					break;
					case 7:
					Levels[16].SetActive(true);	
					PlayerPrefs.SetInt("LevelBeingPlayed",17);
					break;
					case 8:
					Levels[17].SetActive(true);	
					PlayerPrefs.SetInt("LevelBeingPlayed",18);
					break;
					case 9:
					Levels[18].SetActive(true);	
					PlayerPrefs.SetInt("LevelBeingPlayed",19);
					break;
					case 10:
					Levels[19].SetActive(true);	
					PlayerPrefs.SetInt("LevelBeingPlayed",20);
					break;
				}
			}
			else if(PlayerPrefs.GetInt("MissionSelected")==3 && PlayerPrefs.GetInt("LevelNo")>20 && PlayerPrefs.GetInt("LevelNo")<=30)
			{
				// For example, LevelNo 25 activates Levels[24]; the bounds above keep the index in
				// 20 to 29.
				Levels[PlayerPrefs.GetInt("LevelNo")-1].SetActive(true);
				PlayerPrefs.SetInt("LevelBeingPlayed",PlayerPrefs.GetInt("LevelNo"));
			}
			Car_Upgradation();
		}
		else
		{
		
			
			Car_Upgradation();
		}
		// The screen is logged only when an analytics object is present in the scene.
		GoogleAnalyticsV3 googleAnalytics = GoogleAnalyticsV3.FindObjectOfType<GoogleAnalyticsV3>();
		
		if (googleAnalytics != null) {  
			googleAnalytics.LogScreen("Game Started");
		}
	}
	
	void Update () 
	{
		
	}
	
	
	
	void OnGUI()
	{
		// Screen.width is an int, but dividing by a float gives a fractional ratio; at 1920x1080
		// rx is 1.5 and ry is 1.35, so the GUI stretches when the aspect differs from 16:10.
		float rx = Screen.width / ScreenX;
		float ry = Screen.height / ScreenY;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity,
			new Vector3(rx, ry, 1));
			
	// Font size is in reference units, so the matrix above scales it with the screen.
	GameTime.fontSize=32;
	}
	/// <summary>
	/// Reads the chosen car and its Car1_ to Car4_ upgrade keys, each expected in 0 to 4, and
	/// writes speeds to the car's components and boost time to the UI Root controller. Car and NGUI
	/// must already refer to those objects, as Start arranges. A car number outside 1 to 4 changes
	/// nothing, and an upgrade level outside 0 to 4 leaves that value unchanged.
	/// </summary>
	public void  Car_Upgradation()
	{
			
		
		Level=GameObject.FindGameObjectWithTag("Level");
		if(Application.loadedLevelName=="Tutorial_Level")
		{
			// Writes to PlayerPrefs, so the saved car choice and car 1 boost level stay
			// overwritten after the tutorial.
			PlayerPrefs.SetInt("Car",1);
			PlayerPrefs.SetInt("Car1_Boost",2);
		}
		if(PlayerPrefs.GetInt("Car")==1)
		{
			
			
			
			// Only car 1 varies its booster speed, and only at engine level 4; cars 2 to 4 use
			// fixed 50, 56 and 75.
			if(PlayerPrefs.GetInt("Car1_Engine")==4)
			{
				Car.GetComponent<CarBooster>().Speed=46;
			}
			else
			{
			Car.GetComponent<CarBooster>().Speed=40;	
			}
			// Top speed is a base plus 5 per engine level: 90 for car 1, 115 for car 2, 140 for
			// car 3, 165 for car 4; car 2 at level 3 gets 130.
			switch (PlayerPrefs.GetInt("Car1_Engine"))
			{
			case 0:
				Car.GetComponent<CarControllerV2>().maxSpeed=90;
				break;	
			case 1:
				Car.GetComponent<CarControllerV2>().maxSpeed=95;
				break;
			case 2:
				Car.GetComponent<CarControllerV2>().maxSpeed=100;
				break;
			case 3:
				Car.GetComponent<CarControllerV2>().maxSpeed=105;
				break;
			case 4:
				Car.GetComponent<CarControllerV2>().maxSpeed=110;
				break;
			}
			// BoostTime equals the stored boost level for every car.
			switch(PlayerPrefs.GetInt("Car1_Boost"))
			{
			case 0:
				NGUI.GetComponent<NGUI_inGameController>().BoostTime=0;
				break;	
			case 1:
				NGUI.GetComponent<NGUI_inGameController>().BoostTime=1;
				break;
			case 2:
				NGUI.GetComponent<NGUI_inGameController>().BoostTime=2;
				break;
			case 3:
				NGUI.GetComponent<NGUI_inGameController>().BoostTime=3;
				break;
			case 4:
				NGUI.GetComponent<NGUI_inGameController>().BoostTime=4;
				break;
			}
			// The fuel table is the same for all four cars.
			switch(PlayerPrefs.GetInt("Car1_Fuel"))
			{
				case 0:
				FuelTime=40;
				FuelDecrase=0.00288f;
				break;	
				case 1:
				FuelTime=50;
				FuelDecrase=0.0023f;
				break;
				case 2:
				FuelTime=60;
				FuelDecrase=0.0019f;
				break;
				case 3:
				FuelTime=80;
				FuelDecrase=0.001585f;
				break;
				case 4:
				FuelTime=105;
				FuelDecrase=0.0012f;
				break;
			}
			// Car 1 brakes rise by 10 per level from 140, while cars 2 to 4 jump after level 0,
			// for example car 2 goes 150, 190, 200.
			switch(PlayerPrefs.GetInt("Car1_Brakes"))
			{
			case 0:
				Car.GetComponent<CarControllerV2>().Brake=140;
				break;	
			case 1:
				Car.GetComponent<CarControllerV2>().Brake=150;
				break;
			case 2:
				Car.GetComponent<CarControllerV2>().Brake=160;
				break;
			case 3:
				Car.GetComponent<CarControllerV2>().Brake=170;
				break;
			case 4:
				Car.GetComponent<CarControllerV2>().Brake=180;
				break;
			}
		}
		
			
		else if(PlayerPrefs.GetInt("Car")==2)
		{
			Car.GetComponent<CarBooster>().Speed=50;
			switch (PlayerPrefs.GetInt("Car2_Engine"))
			{
			case 0:
				Car.GetComponent<CarControllerV2>().maxSpeed=115;
				break;	
			case 1:
				Car.GetComponent<CarControllerV2>().maxSpeed=120;
				break;
			case 2:
				Car.GetComponent<CarControllerV2>().maxSpeed=125;
				break;
			case 3:
				Car.GetComponent<CarControllerV2>().maxSpeed=130;
				break;
			case 4:
				Car.GetComponent<CarControllerV2>().maxSpeed=135;
				break;
			}
			switch(PlayerPrefs.GetInt("Car2_Boost"))
			{
			case 0:
				NGUI.GetComponent<NGUI_inGameController>().BoostTime=0;
				break;	
			case 1:
				NGUI.GetComponent<NGUI_inGameController>().BoostTime=1;
				break;
			case 2:
				NGUI.GetComponent<NGUI_inGameController>().BoostTime=2;
				break;
			case 3:
				NGUI.GetComponent<NGUI_inGameController>().BoostTime=3;
				break;
			case 4:
				NGUI.GetComponent<NGUI_inGameController>().BoostTime=4;
				break;
			}
			switch(PlayerPrefs.GetInt("Car2_Fuel"))
			{
				case 0:
				FuelTime=40;
				FuelDecrase=0.00288f;
				break;	
				case 1:
				FuelTime=50;
				FuelDecrase=0.0023f;
				break;
				case 2:
				FuelTime=60;
				FuelDecrase=0.0019f;
				break;
				case 3:
				FuelTime=80;
				FuelDecrase=0.001585f;
				break;
				case 4:
				FuelTime=105;
				FuelDecrase=0.0012f;
				break;
			}
			switch(PlayerPrefs.GetInt("Car2_Brakes"))
			{
			case 0:
				Car.GetComponent<CarControllerV2>().Brake=150;
				break;	
			case 1:
				Car.GetComponent<CarControllerV2>().Brake=190;
				break;
			case 2:
				Car.GetComponent<CarControllerV2>().Brake=200;
				break;
			case 3:
				Car.GetComponent<CarControllerV2>().Brake=210;
				break;
			case 4:
				Car.GetComponent<CarControllerV2>().Brake=220;
				break;
			}
		}
		else if(PlayerPrefs.GetInt("Car")==3)
		{
			Car.GetComponent<CarBooster>().Speed=56;
			switch (PlayerPrefs.GetInt("Car3_Engine"))
			{
			case 0:
				Car.GetComponent<CarControllerV2>().maxSpeed=140;
				break;	
			case 1:
				Car.GetComponent<CarControllerV2>().maxSpeed=145;
				break;
			case 2:
				Car.GetComponent<CarControllerV2>().maxSpeed=150;
				break;
			case 3:
				Car.GetComponent<CarControllerV2>().maxSpeed=155;
				break;
			case 4:
				Car.GetComponent<CarControllerV2>().maxSpeed=160;
				break;
			}
			switch(PlayerPrefs.GetInt("Car3_Boost"))
			{
			case 0:
				NGUI.GetComponent<NGUI_inGameController>().BoostTime=0;
				break;	
			case 1:
				NGUI.GetComponent<NGUI_inGameController>().BoostTime=1;
				break;
			case 2:
				NGUI.GetComponent<NGUI_inGameController>().BoostTime=2;
				break;
			case 3:
				NGUI.GetComponent<NGUI_inGameController>().BoostTime=3;
				break;
			case 4:
				NGUI.GetComponent<NGUI_inGameController>().BoostTime=4;
				break;
			}
			switch(PlayerPrefs.GetInt("Car3_Fuel"))
			{
				case 0:
				FuelTime=40;
				FuelDecrase=0.00288f;
				break;	
				case 1:
				FuelTime=50;
				FuelDecrase=0.0023f;
				break;
				case 2:
				FuelTime=60;
				FuelDecrase=0.0019f;
				break;
				case 3:
				FuelTime=80;
				FuelDecrase=0.001585f;
				break;
				case 4:
				FuelTime=105;
				FuelDecrase=0.0012f;
				break;
			}
			
			switch(PlayerPrefs.GetInt("Car3_Brakes"))
			{
			case 0:
				Car.GetComponent<CarControllerV2>().Brake=170;
				break;	
			case 1:
				Car.GetComponent<CarControllerV2>().Brake=230;
				break;
			case 2:
				Car.GetComponent<CarControllerV2>().Brake=240;
				break;
			case 3:
				Car.GetComponent<CarControllerV2>().Brake=250;
				break;
			case 4:
				Car.GetComponent<CarControllerV2>().Brake=260;
				break;
			}
		}
		else if(PlayerPrefs.GetInt("Car")==4)
		{
			Car.GetComponent<CarBooster>().Speed=75;
			switch (PlayerPrefs.GetInt("Car4_Engine"))
			{
			case 0:
				Car.GetComponent<CarControllerV2>().maxSpeed=165;
				break;	
			case 1:
				Car.GetComponent<CarControllerV2>().maxSpeed=170;
				break;
			case 2:
				Car.GetComponent<CarControllerV2>().maxSpeed=175;
				break;
			case 3:
				Car.GetComponent<CarControllerV2>().maxSpeed=180;
				break;
			case 4:
				Car.GetComponent<CarControllerV2>().maxSpeed=185;
				break;
			}
			switch(PlayerPrefs.GetInt("Car4_Boost"))
			{
			case 0:
				NGUI.GetComponent<NGUI_inGameController>().BoostTime=0;
				break;	
			case 1:
				NGUI.GetComponent<NGUI_inGameController>().BoostTime=1;
				break;
			case 2:
				NGUI.GetComponent<NGUI_inGameController>().BoostTime=2;
				break;
			case 3:
				NGUI.GetComponent<NGUI_inGameController>().BoostTime=3;
				break;
			case 4:
				NGUI.GetComponent<NGUI_inGameController>().BoostTime=4;
				break;
			}
			switch(PlayerPrefs.GetInt("Car4_Fuel"))
			{
				case 0:
				FuelTime=40;
				FuelDecrase=0.00288f;
				break;	
				case 1:
				FuelTime=50;
				FuelDecrase=0.0023f;
				break;
				case 2:
				FuelTime=60;
				FuelDecrase=0.0019f;
				break;
				case 3:
				FuelTime=80;
				FuelDecrase=0.001585f;
				break;
				case 4:
				FuelTime=105;
				FuelDecrase=0.0012f;
				break;
			}
			switch(PlayerPrefs.GetInt("Car4_Brakes"))
			{
			case 0:
				Car.GetComponent<CarControllerV2>().Brake=250;
				break;	
			case 1:
				Car.GetComponent<CarControllerV2>().Brake=270;
				break;
			case 2:
				Car.GetComponent<CarControllerV2>().Brake=280;
				break;
			case 3:
				Car.GetComponent<CarControllerV2>().Brake=290;
				break;
			case 4:
				Car.GetComponent<CarControllerV2>().Brake=300;
				break;
			}
		}
	}
	
	/// <summary>
	/// The wait is built from FuelTime when the coroutine starts, so later changes to FuelTime do
	/// not move the end, and it runs on scaled time, so a timeScale of 0 holds it.
	/// </summary>
	public IEnumerator GameOver()
	{
		yield return new WaitForSeconds(FuelTime);
		Cam.GetComponent<AudioListener>().enabled=false;
		// Time is frozen first, then driving, the pedal textures and the in-game GUI are turned
		// off and the game-over dialog shown.
		Time.timeScale=0;
		Car.GetComponent<CarControllerV2>().enabled=false;	
		MobileGUI_GasPedal.guiTexture.enabled=false;
		MobileGUI_HandBrakePedal.guiTexture.enabled=false;
		InGame_GUI.SetActive(false);
		GameOver_Dialouge.SetActive(true);
		GoogleAnalyticsV3 googleAnalytics = GoogleAnalyticsV3.FindObjectOfType<GoogleAnalyticsV3>();
		
		if (googleAnalytics != null) {  
			// The category reads like "Mission : 2 Level: 13", taken from the saved mission and
			// level numbers.
			googleAnalytics.LogEvent(new EventHitBuilder()
				.SetEventCategory("Mission : "+PlayerPrefs.GetInt("MissionSelected").ToString()+" Level: "+PlayerPrefs.GetInt("LevelNo"))
				.SetEventAction("Game Over"));
		}
		
	}
	
	/// <summary>
	/// Each run waits one second and then starts a fresh copy of itself, so it ticks once a second
	/// until its coroutines are stopped. With FuelTime 40 the first tick sets 39 and the 37th tick
	/// reaches 3, playing the warning three seconds before a GameOver started at the same moment;
	/// the count keeps going below zero afterwards.
	/// </summary>
	public IEnumerator RemainingTimeChecker()
	{
		
		yield return new WaitForSeconds(1);
		if(firsttime==true)
		{
			StartingTime=FuelTime-1;
			firsttime=false;
		}
		else
		{
			StartingTime--;
		}
		if(StartingTime==3)
		{
			// The volume scale of 3 plays the clip louder than the source's normal level.
			if(Constants.isSoundOn())
			audio.PlayOneShot(RemainingTime,3f);
		}
		StartCoroutine(RemainingTimeChecker());
	}
	
	/// <summary>
	/// Cycles views 1, 2, 3, 4 and back to 1, turning off the view being left and turning on the
	/// next. From 4 it deactivates Cams[3], re-enables the Camera on Cams[0] and sets CurrentCam to
	/// 1. A value outside 1 to 4 switches nothing; 0 or below is incremented and above 4 resets to
	/// 1.
	/// </summary>
	public void CameraViewChanger()
	{
		switch(CurrentCam)
		{
			case 1:	
			Cams[0].GetComponent<Camera>().enabled=false;
			Cams[1].SetActive(true);
			break;
			case 2:	
			Cams[1].SetActive(false);
			Cams[2].SetActive(true);
			break;
			case 3:	
			Cams[2].SetActive(false);
			Cams[3].SetActive(true);
			break;
			case 4:	
			Cams[3].SetActive(false);
			Cams[0].GetComponent<Camera>().enabled=true;
			break;
		}
		if(CurrentCam<=3)
		{
			CurrentCam++;
		}
		else
		{
			CurrentCam=1;	
		}
	}
	public void ShutBanner()
	{
		// Hides entry 13 of the UI Root controller's Bannner array, which therefore needs at least
		// 14 entries.
		N_GUI.GetComponent<NGUI_inGameController>().Bannner[13].SetActive(false);	
	}
}
