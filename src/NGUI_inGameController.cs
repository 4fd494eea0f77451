/*
 * Drives the NGUI race screen. Start looks up scene objects, caches the boost speed and fuel drain
 * values, and then either opens the tutorial control chooser or runs a timed 3-2-1 countdown. The
 * countdown ends by starting the fuel drain and two GameManager coroutines, after which boosts are
 * accepted. In the tutorial, each touch moves through a chain of banners and tips, chosen by which
 * named step object is active; the gear buttons, TouchClicked and TiltClicked also move it
 * forward. Public handlers serve the pause, resume, restart, menu, next level, gear, boost and
 * rewarded-video buttons, and they share the car, the camera and several PlayerPrefs keys.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NGUI_inGameController : MonoBehaviour
{
	
	public float Speed;
	private int Forward_Gear_width = 180;
	private int Reverse_Gear_width = 0;
	public GUISkin CarControlGUI;
	public GameObject Pause;
	public GameObject TapNitro;
	public GameObject BuyBoost;
	public GameObject EmptyNitro;
	public GameObject ChooseControl;
	public GameObject Back;
	public GameObject InGame_GUI;
	public GameObject R_Gear;
	public GameObject Fuel;
	public GameObject Boost;
	public GameObject Car;
	public GameObject MobileGUI_GasPedal;
	public GameObject MobileGUI_HandBrakePedal;
	public GameObject F_Gear;
	public GameObject WatchVideo;
	public GameObject GameManager;
	public GameObject GameOver_Collider;
	public GameObject CoinsEarned;
	public GameObject Boostflare;
	public GameObject Cam;
	public GameObject[] Tips;
	public GameObject[] Bannner;
	public GameObject StartingTime;
	public GameObject Nitro;
	public GameObject Arrow;
	public UISlider NitroBar;
	public UISlider FuelBar;
	public bool Forward = true;
	public bool Blur = false;
	public bool BoostMessageCheck;
	public bool AcceleratorCheck;
	/// <summary>
	/// Countdown step. Values 1 to 5 pick what StartingTimer shows or starts, and 6 means the
	/// countdown has ended.
	/// </summary>
	private int TimeChecker;
	public bool StartingTimerCheck;
	public float TimetoDecrease;
	public float BarPosition;
	private bool check;
	/// <summary>
	/// Guards the nitro tutorial step so that its touch handling runs at most once.
	/// </summary>
	private bool N_Check;
	public bool AllowCar;
	public bool StartAllowCar;
	public bool Control;
	/// <summary>
	/// Selects the drain pattern in OnBoost_Click. 0 empties the bar at once, 1 drains until it is
	/// empty, and 2, 3 and 4 drain fixed amounts through NitroBoost2 to NitroBoost4.
	/// </summary>
	public float BoostTime;
	/// <summary>
	/// Step counter shared by NitroBoost2 to NitroBoost4. OnBoost_Click resets it to 1 before each
	/// boost.
	/// </summary>
	public float Boostnum;
	public AudioClip Boost_S;
	public AudioClip GameOver;
	public AudioClip ButtonClip;
	
	/// <summary>
	/// Reference resolution. OnGUI scales the GUI matrix by the real screen size divided by these
	/// values.
	/// </summary>
	float ScreenX = 1280;
	float ScreenY = 800;
	
	
	// Use this for initialization
	void Start () 
	{
		Nitro = GameObject.Find("Nitro");
		Arrow = GameObject.Find("Arrow");
		StartAllowCar = false;
		StartingTimerCheck = false;
		AllowCar = false;
		check = true;
		N_Check = true;
		TimeChecker = 1;
		// The tap-nitro hint appears only when car 1 and its boost are owned and FirstTime is 1.
		// Writing 2 afterwards stops it from showing again.
		if(PlayerPrefs.GetInt("Car") == 1 && PlayerPrefs.GetInt("Car1_Boost") == 1 && PlayerPrefs.GetInt("FirstTime") == 1)
		{
			TapNitro.SetActive(true);
			PlayerPrefs.SetInt("FirstTime", 2);
		}
		BoostMessageCheck = true;
		Cam = GameObject.FindGameObjectWithTag("MainCamera");
		InGame_GUI = GameObject.Find("InGame_GUI");
		R_Gear = GameObject.Find("Gear_Reverse");
		F_Gear = GameObject.Find("Gear_Forward");
		Fuel = GameObject.Find("Fuel");
		Boost = GameObject.Find("NitroFuel");
		// NitroBar must be fetched here, because the BoostTime check below reads its value.
		NitroBar = Boost.GetComponent<UISlider>();
		FuelBar = Fuel.GetComponent<UISlider>();
		GameManager = GameObject.Find("GameManager");
		R_Gear.SetActive(false);
		Car = GameObject.FindGameObjectWithTag("Player");
		MobileGUI_GasPedal = GameObject.Find("GasPedal");
		MobileGUI_GasPedal.SetActive(false);
		MobileGUI_HandBrakePedal = GameObject.Find("HandBrake");
		Forward = true;
		Forward_Gear_width = 180;
		Reverse_Gear_width = 0;
		// Speed is copied once at start, so later changes to CarBooster.Speed do not reach
		// OnBoost_Click.
		Speed = Car.GetComponent<CarBooster>().Speed;
		TimetoDecrease = GameManager.GetComponent<GameManager>().FuelDecrase;
		BarPosition = GameManager.GetComponent<GameManager>().Positiondecrease;
		if(BoostTime == 0)
		{
			NitroBar.value = 0;
		}
		// Update only acts once Control is true, so the tutorial's step chain waits until a
		// control scheme is chosen.
		if(Application.loadedLevelName == "Tutorial_Level")
		{
			Control = false;
			ChooseControl.SetActive(true);
			Bannner[18].SetActive(false);
			Nitro.SetActive(false);
			Arrow.SetActive(false);
		}
		if(Application.loadedLevelName == "Level")
		{
			StartingTimer();
		}
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		// Each new first touch advances one tutorial step. GameObject.Find only returns active
		// objects, so the branch taken belongs to the first step object in this order that is
		// showing. A step is left by hiding its banner or tip and showing those of the next step.
		if(Application.loadedLevelName == "Tutorial_Level" && Control == true)
		{
			if(Input.touchCount > 0)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Began)
				{
					if(GameObject.Find("Welcome"))
					{
						Bannner[0].SetActive(false);
						Bannner[9].SetActive(true);
					}
					else if(GameObject.Find("Controller"))
					{
						Bannner[9].SetActive(false);
						Tips[0].SetActive(true);
						Arrow.SetActive(true);
						Arrow.animation.Play("Accelerator");
						AcceleratorCheck = true;
					}
					else if(GameObject.Find("Accelerator"))
					{
						Bannner[1].SetActive(false);
						Tips[0].SetActive(false);
						Arrow.animation.Play("Brake");
						Tips[1].SetActive(true);
						AcceleratorCheck = false;
						Car.GetComponent<CarControllerV2>().BrakeCheck = true;
					}
					else if(GameObject.Find("Brakes"))
					{
						Bannner[2].SetActive(false);
						Tips[1].SetActive(false);
						Bannner[3].SetActive(true);
						Tips[2].SetActive(true);
						Arrow.animation.Play("Forward_Gear");
						Car.GetComponent<CarControllerV2>().BrakeCheck = false;
						Car.GetComponent<CarControllerV2>().ReverseCheck = true;
					}
					else if(GameObject.Find("Forward_Gear"))
					{
						Bannner[3].SetActive(false);
						Tips[2].SetActive(false);
						Car.GetComponent<CarControllerV2>().ReverseCheck = false;
						StartCoroutine("Tutorial_Tips");
						Car.GetComponent<CarControllerV2>().ReverseCheck_b = false;
					}
					else if(GameObject.Find("SpeedoMeter"))
					{
						Arrow.animation.Play("Fuel Bar");
						Bannner[5].SetActive(false);
						Tips[4].SetActive(false);
						Bannner[6].SetActive(true);
						Tips[5].SetActive(true);
					}
					else if(GameObject.Find("Jump"))
					{
						Bannner[16].SetActive(false);
						Bannner[17].SetActive(false);
						Bannner[18].SetActive(true);
						Bannner[19].SetActive(true);
					}
					else if(GameObject.Find("TutorialCam"))
					{
						// Leaving the camera step hides the boost arrow and the camera that the
						// Cone step below turned on.
						GameObject.Find("Check1").GetComponent<CheckPoints>().Boost_Arrow.SetActive(false);
						GameObject.Find("Check1").GetComponent<CheckPoints>().Cam.SetActive(false);
						Bannner[15].SetActive(false);
						Bannner[16].SetActive(true);
					}
					else if(GameObject.Find("Cone"))
					{
						GameObject.Find("Check1").GetComponent<CheckPoints>().Arrow_Destroyer = true;
						Bannner[14].SetActive(false);
						Bannner[15].SetActive(true);
						GameObject.Find("Check1").GetComponent<CheckPoints>().Cam.SetActive(true);
						Time.timeScale = 1;
						GameObject.Find("Check1").GetComponent<CheckPoints>().Boost_Arrow.SetActive(true);
					}
					else if(GameObject.Find("CheckPoint"))
					{
						Bannner[13].SetActive(false);
						Bannner[17].SetActive(false);
						Bannner[18].SetActive(true);
					}
					else if(GameObject.Find("CameraView"))
					{
						Bannner[8].SetActive(false);
						Tips[7].SetActive(false);
						Bannner[13].SetActive(true);
						GameManager.GetComponent<GameManager>().Tutorial_Level.SetActive(true);
						GameManager.GetComponent<GameManager>().Building_1.SetActive(false);
						AllowCar = true;
					}
					else if(GameObject.FindGameObjectWithTag("Nitro"))
					{
						if(N_Check == true)
						{
							Arrow.GetComponent<UISprite>().enabled = false;
							Bannner[7].SetActive(false);
							Tips[6].SetActive(false);
							Arrow.animation.Play("View");
							Bannner[8].SetActive(true);
							Tips[7].SetActive(true);
							N_Check = false;
						}
					}
					else if(GameObject.Find("Fuel"))
					{
						Arrow.animation.Play("Nitro");
						Bannner[6].SetActive(false);
						Tips[5].SetActive(false);
						Nitro.SetActive(true);
						Arrow.GetComponent<UISprite>().enabled = true;
						Bannner[7].SetActive(true);
						Tips[6].SetActive(true);
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs one countdown step per call and reschedules itself through Invoke every 0.6 s while
	/// TimeChecker is 5 or less. Step 1 shows "3...", step 2 shows "2..", step 3 shows "1.", and
	/// step 4 shows START and the gas pedal about 1.8 s in. Step 5 clears the label and starts the
	/// fuel drain and the GameManager timers about 2.4 s in. The counter then reaches 6, and the
	/// flags that allow driving and boosts are set. Invoke follows Time.timeScale, so a pause
	/// during the countdown halts it.
	/// </summary>
	void StartingTimer()
	{
		switch(TimeChecker)
		{
			case 1:
			StartAllowCar = false;
			StartingTime.GetComponent<UILabel>().text = "3...";
			break;
			
			case 2:
			StartingTime.GetComponent<UILabel>().text = "2..";
			break;
			
			case 3:
			StartingTime.GetComponent<UILabel>().text = "1.";
			break;
			
			case 4:
			MobileGUI_GasPedal.SetActive(true);
			StartingTime.GetComponent<UILabel>().text = "START";
			break;
			
			case 5:
			StartingTime.GetComponent<UILabel>().text = "";
			StartCoroutine(Fuel_Decreasing());			
			GameManager.GetComponent<GameManager>().StartCoroutine("RemainingTimeChecker");
			GameManager.GetComponent<GameManager>().StartCoroutine("GameOver");
			break;
		}
		TimeChecker++;
		if(TimeChecker <= 5)
		{
			Invoke ("StartingTimer", 0.6f);
		}
		else
		{
			StartingTimerCheck = true;
			StartAllowCar = true;
			return;
		}
	}
	
	/// <summary>
	/// Scales the immediate-mode GUI from the 1280 by 800 reference. For example, a 1920 by 1200
	/// screen gives ratios of 1.5 and 1.5.
	/// </summary>
	void OnGUI()
	{
		float RatioX = Screen.width / ScreenX;
		float RatioY = Screen.height / ScreenY;

		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(RatioX, RatioY, 1));
	}
	
	/// <summary>
	/// Freezes the game, mutes all audio, hides the race GUI and pedal textures and disables car
	/// input, then shows the pause panel and an interstitial ad. OnResume undoes each of these
	/// steps except the ad.
	/// </summary>
	public void OnPause()
	{
		AudioListener.volume = 0.0f;
		Time.timeScale = 0;
		InGame_GUI.SetActive(false);
		Cam.GetComponent<AudioListener>().enabled = false;
		Car.GetComponent<CarControllerV2>().enabled = false;
		MobileGUI_GasPedal.guiTexture.enabled = false;
		MobileGUI_HandBrakePedal.guiTexture.enabled = false;
		Pause.SetActive(true);
		ButtonClicks();
		HZInterstitialAd.show("default");
	}
	
	public void OnResume()
	{
		AudioListener.volume = 1.0f;
		Time.timeScale = 1;
		InGame_GUI.SetActive(true);
		Cam.GetComponent<AudioListener>().enabled = true;
		Car.GetComponent<CarControllerV2>().enabled = true;
		MobileGUI_GasPedal.guiTexture.enabled = true;
		MobileGUI_HandBrakePedal.guiTexture.enabled = true;
		Pause.SetActive(false);
	}
	
	public void OnRestart()
	{
		AudioListener.volume = 1.0f;
		ButtonClicks();
		Time.timeScale = 1;
		PlayerPrefs.SetInt("Restarted", 1);
		// Requests a reload of the current scene. The ad lookup below still runs in this same
		// call, with Time.timeScale already back at 1.
		Application.LoadLevel(Application.loadedLevel);
		GameObject Admob;
     	Admob = GameObject.FindGameObjectWithTag("Admob");
		if(Admob != null)
			Admob.SendMessage("ShowInterstitial");
	}
	
	public void OnMenu()
	{	
		AudioListener.volume = 1.0f;
		ButtonClicks();
		Time.timeScale = 1;
		Application.LoadLevel(0);
		GameObject Admob;
     	Admob = GameObject.FindGameObjectWithTag("Admob");
		if(Admob != null)
			Admob.SendMessage("ShowInterstitial");
	}
	
	/// <summary>
	/// Pressing the forward gear button switches to reverse: Forward becomes false and the reverse
	/// button replaces it, so the visible button always shows the gear in use. During the
	/// tutorial's gear step it also moves on to the next banner and sets ReverseCheck2.
	/// </summary>
	public void OnForward_GearClick()
	{
		if(Application.loadedLevelName == "Tutorial_Level" && Car.GetComponent<CarControllerV2>().ReverseCheck == true)
		{
			Bannner[3].SetActive(false);
			Tips[2].SetActive(false);
			Arrow.animation.Play("Accelerator");
			Bannner[4].SetActive(true);
			Tips[3].SetActive(true);
			Car.GetComponent<CarControllerV2>().ReverseCheck = false;
			Car.GetComponent<CarControllerV2>().ReverseCheck2 = true;
		}
		Forward = false;
		R_Gear.SetActive(true);
		F_Gear.SetActive(false);
		ButtonClicks();
	}
	
	/// <summary>
	/// Switches back to forward gear, mirroring OnForward_GearClick. In the tutorial, once
	/// ReverseCheck_b is set, it shows the accelerator tip again.
	/// </summary>
	public void OnReverse_GearClick()
	{
		if(Application.loadedLevelName == "Tutorial_Level" && Car.GetComponent<CarControllerV2>().ReverseCheck_b == true)
		{
			Arrow.animation.Play("Accelerator");
			Bannner[11].SetActive(false);
			Tips[3].SetActive(false);
			Tips[0].SetActive(true);
		}
		Forward = true;
		F_Gear.SetActive(true);
		R_Gear.SetActive(false);
		ButtonClicks();
	}
	
	/// <summary>
	/// In the tutorial, boosts wait until AllowCar is set at the camera step; elsewhere they wait
	/// for the countdown to end. A bar above 0.009 fires the boost. Otherwise, if a boost is owned,
	/// an empty-nitro message shows for two seconds.
	/// </summary>
	public void OnBoost_Click()
	{
		if(Application.loadedLevelName == "Tutorial_Level" && AllowCar == false)
		{
			return;
		}
		if(StartingTimerCheck == true || Application.loadedLevelName == "Tutorial_Level")
		{
			TapNitro.SetActive(false);
			BoostMessageCheck = false;
			if(NitroBar.value > 0.009f)
			{
				if(Constants.isSoundOn())
				{
					audio.PlayOneShot(Boost_S, 1.0f);
				}	
				// The boost replaces the car's velocity outright with forward times Speed; it does
				// not add to the current velocity.
				Car.rigidbody.velocity = Car.transform.forward * Speed;
				Boostflare.SetActive(true);
				Cam.GetComponent<MotionBlur>().enabled = true;
				Cam.GetComponent<MotionBlur>().blurAmount = 0.7f;
				// StopFlareandBlur turns the flare and the blur off 0.7 s later.
				Invoke ("StopFlareandBlur", 0.7f);
				// Reset so that the fixed-length drains count from 1. With BoostTime 2 the counter
				// goes from 1 to 6 and drains 0.1 six times, 0.6 in all. BoostTime 3 drains four
				// times (0.4), and BoostTime 4 drains three times (0.3).
				Boostnum =1;
				if(BoostTime == 0)
				{
					NitroBar.value = 0;
				}
				if(BoostTime == 1)
				{
					StartCoroutine(NitroBoost1());
				}
				if(BoostTime == 2)
				{
					StartCoroutine(NitroBoost2());		
				}
				if(BoostTime == 3)
				{
					StartCoroutine(NitroBoost3());	
				}
				if(BoostTime == 4)
				{
					StartCoroutine(NitroBoost4());	
				}
			}
			else if(PlayerPrefs.GetInt("Car1_Boost") != 0)
			{
				EmptyNitro.SetActive(true);
				Invoke ("killEmptyNitro", 2.0f);
			}
		}
	}

	void ButtonClicks()
	{	
		if(Constants.isSoundOn())
		{
			audio.PlayOneShot(ButtonClip, 1.0f);
		}
	}
	public void killEmptyNitro()
	{
		EmptyNitro.SetActive(false);
	}
	
	/// <summary>
	/// Stores LevelNo plus one, then reloads the current scene rather than loading a different one.
	/// </summary>
	public void OnNext_Click()
	{
		AudioListener.volume = 1.0f;
		Cam.GetComponent<AudioListener>().enabled = true;
		Time.timeScale = 1;
		print(PlayerPrefs.GetInt("LevelNo"));
		PlayerPrefs.SetInt("LevelNo", PlayerPrefs.GetInt("LevelNo") + 1);
		print(PlayerPrefs.GetInt("LevelNo"));
		ButtonClicks();
		Application.LoadLevel(Application.loadedLevel);
		GameObject Admob;
     	Admob = GameObject.FindGameObjectWithTag("Admob");
		
		if(Admob != null)
			Admob.SendMessage("ShowInterstitial");
	}
	
	/// <summary>
	/// Every 0.1 s, shrinks the fuel bar's x scale by TimetoDecrease and starts a new copy of
	/// itself. Nothing here ends the chain, so it runs until this component's coroutines stop. With
	/// TimetoDecrease at 0.01, the scale loses 0.1 per second.
	/// </summary>
	IEnumerator Fuel_Decreasing()
    {
		yield return new WaitForSeconds(0.1f);
        Fuel.transform.localScale -= new Vector3(TimetoDecrease, 0, 0);
		StartCoroutine(Fuel_Decreasing());
    }
	
	/// <summary>
	/// Drains 0.1 every 0.05 s until the bar is empty.
	/// </summary>
	IEnumerator NitroBoost1()
	{
		yield return new WaitForSeconds(0.05f);
		NitroBar.value -= 0.1f;
		if(NitroBar.value > 0)
		{
			StartCoroutine(NitroBoost1());
		}
	}
	
	IEnumerator NitroBoost2()
	{
		yield return new WaitForSeconds(0.05f);
		NitroBar.value -= 0.1f;
		if(Boostnum <= 5)
		{
			Boostnum += 1 ;
			print(Boostnum);
			StartCoroutine(NitroBoost2());
		}
	}
	
	IEnumerator NitroBoost3()
	{
		yield return new WaitForSeconds(0.05f);
		NitroBar.value -= 0.1f;
		if(Boostnum <= 3)
		{
			Boostnum += 1 ;
			StartCoroutine(NitroBoost3());
		}
	}
	
	IEnumerator NitroBoost4()
	{
		yield return new WaitForSeconds(0.05f);
		NitroBar.value -= 0.1f;
		if(Boostnum <= 2)
		{
			Boostnum += 1 ;
			StartCoroutine(NitroBoost4());
		}
		
	}
	
	void StopFlareandBlur()
	{
		Boostflare.SetActive(false);
		Cam.GetComponent<MotionBlur>().enabled = false;
	}
	
	public IEnumerator Tutorial_Tips()
	{
		yield return new WaitForSeconds(0.0f);
		Arrow.animation.Play("speedometer");
		Arrow.GetComponent<UISprite>().enabled = false;
		Tips[0].SetActive(false);
		Bannner[5].SetActive(true);
		Tips[4].SetActive(true);
	}
	
	/// <summary>
	/// Resets progress to the post-tutorial state: no boost, 8000 coins, car 1 and level 1. It then
	/// loads scene 0 and marks the tutorial as done.
	/// </summary>
	public void Tutorial_Completed()
	{
		PlayerPrefs.SetInt("Car1_Boost", 0);
		PlayerPrefs.SetInt("TotalCoins", 8000);
		PlayerPrefs.SetInt("Car", 1);
		PlayerPrefs.SetInt("CurrentLevel", 1);
		Application.LoadLevel(0);
		PlayerPrefs.SetInt("Tutorial", 1);
	}
	
	/// <summary>
	/// Touch steering stores Tilt 0, turns the steering wheel on and accelerometer steering off,
	/// and sets Control so that Update starts the tutorial at the first banner. TiltClicked does
	/// the reverse and stores Tilt 1.
	/// </summary>
	public void TouchClicked()
	{
		PlayerPrefs.SetInt("Tilt", 0);
		Bannner[0].SetActive(true);
		ChooseControl.SetActive(false);
		Control = true;
		Back.SetActive(true);
		Car.GetComponent<CarControllerV2>().useAccelerometerForSteer = false;
		Car.GetComponent<CarControllerV2>().steeringWheelControl = true;
	}
	public void TiltClicked()
	{
		PlayerPrefs.SetInt("Tilt", 1);
		Bannner[0].SetActive(true);
		ChooseControl.SetActive(false);
		Back.SetActive(true);
		Control = true;
		Car.GetComponent<CarControllerV2>().useAccelerometerForSteer = true;
		Car.GetComponent<CarControllerV2>().steeringWheelControl = false;
	}
	
	/// <summary>
	/// Shows a rewarded video only when one is available, and logs the screen if an analytics
	/// object exists. A fetch is requested in either case, so a later call can find a video ready.
	/// </summary>
	public void watchVideo()
    {
		#region Incentivized Interstitial
		if(HZIncentivizedAd.isAvailable("default"))
		{
			HZIncentivizedAd.show("default");
			
			GoogleAnalyticsV3 G = FindObjectOfType<GoogleAnalyticsV3>();
			if(G != null)
			{
				G.LogScreen("Watching Video");
			}
			
			HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag)
			{
				if(adState.Equals("show"))
				{
					Debug.Log("HeyzapAds show");
				}
				if(adState.Equals("hide"))
				{
					Debug.Log(" HeyzapAds hide");
				}
				if(adState.Equals("fetched_failed"))
				{
					Debug.Log("HeyzapAds fetched_failed");
				}
				// Only a completed view pays out. It raises the watched count, adds 10000 to
				// TotalCoins, closes the game-over dialog and shows the coins message. For
				// example, 2500 stored coins become 12500.
				if(adState.Equals("incentivized_result_complete"))
				{
					Debug.Log("HeyzapAds incentivized_result_complete");
					Singleton<GameController>.Instance.videoWatchedCount++;
					PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins")+10000);
					GameOver_Collider.GetComponent<CarFall_GameOver>().GameOver_Dialouge.SetActive(false);
					CoinsEarned.SetActive(true);
				}
			};
			HZIncentivizedAd.setDisplayListener(listener);
		}
		HZIncentivizedAd.fetch("");
		#endregion
	}
}
