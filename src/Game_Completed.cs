/*
 * Finish-line trigger: when the object named Car1 enters it after every object tagged Check is
 * gone, it plays a sound, hides the driving controls, stops the car and schedules the completion
 * screen 1.5 seconds later. That screen step mutes audio, freezes time, fills the time, score and
 * coin labels, and adds the coin reward to the PlayerPrefs total. The progress keys CurrentLevel
 * and UnlockedLevels move forward only on a first clear of the current level.
 */
using UnityEngine;

public class Game_Completed : MonoBehaviour {
	
	public GameObject Level;
	public GameObject GameManager;
	public GameObject GameComplete_Dialouge;
	public GameObject Fuel_Remaining;
	public GameObject Coins;
	public GameObject Car;
	public GameObject NGUI_GamePlay;
	public GameObject Score_GO;
	
	public GameObject MobileGUI_GasPedal;
	public GameObject MobileGUI_HandBrakePedal;
	public GameObject CheckPoint;
	public GameObject Cam;
	
	public int																						RemainingTime;
	public UILabel 																				GC_Time;
	public UILabel 																				GC_Coins;
	public UILabel 																				GC_Score;
	
	public bool AllowGui=false;
	
	
	/// <summary>
	/// Accumulates Ic_1t once for each level below LevelBeingPlayed; it is set to zero in Start.
	/// </summary>
	private int IncreasingCoins_1stTime;
	private int Ic_1t;
	
	private int IncreasingCoins_Replay;
	private int Ic_R;
	
	public int TotalCoins;
	
	public int Score;
	
	float ScreenX=1280;
	float ScreenY=800;
	
	// Use this for initialization
	void Start () {
	
	Cam =GameObject.FindGameObjectWithTag("MainCamera");
		
		IncreasingCoins_1stTime=0;
		IncreasingCoins_Replay=0;
		
		GameManager = GameObject.Find("GameManager");
		Level = GameObject.FindGameObjectWithTag("Level");
		Car =GameObject.FindGameObjectWithTag("Player");
		NGUI_GamePlay = GameObject.Find("InGame_GUI");
	}
	
	// Update is called once per frame
	void Update () {
	
	
	
	}
	

	
	void OnTriggerEnter(Collider OtherObject) 
	{
	
		// Fires only once all checkpoints tagged Check are gone and the entering object is named
		// Car1; any other collider is ignored.
		if(GameObject.FindGameObjectWithTag("Check")==null && OtherObject.gameObject.name=="Car1")
		{
			if(Constants.isSoundOn())
			{
				this.audio.Play();
			}
			Destroy(GameObject.Find("Checkpoint"),0.1f);
			MobileGUI_GasPedal = GameObject.Find("GasPedal");
			MobileGUI_HandBrakePedal=GameObject.Find("HandBrake");
			
			MobileGUI_GasPedal.guiTexture.enabled=false;
			MobileGUI_HandBrakePedal.guiTexture.enabled=false;
			NGUI_GamePlay.SetActive(false);
			// Both colliders are turned off so the trigger cannot fire a second time.
			this.gameObject.GetComponent<MeshCollider>().enabled=false;
			this.gameObject.GetComponent<BoxCollider>().enabled=false;
			GameManager.GetComponent<GameManager>().StopAllCoroutines();
			Car.GetComponent<CarControllerV2>().Stop=true;
			// The delay runs on scaled time, which is still normal here; Game_has_Completed then
			// sets timeScale to 0.
			Invoke("Game_has_Completed",1.5f);
			
			GoogleAnalyticsV3 instance = GameObject.FindObjectOfType(typeof(GoogleAnalyticsV3)) as GoogleAnalyticsV3;
			if (instance != null)
			{
			   instance.LogEvent
				(
					new EventHitBuilder()
					.SetEventCategory("Mission : "+PlayerPrefs.GetInt("MissionSelected")+" Level: "+PlayerPrefs.GetInt("LevelNo"))
					.SetEventAction("Level Completed")
				);
			}
		}
		
	}
	
	void StopCar()
	{
		Car.GetComponent<CarControllerV2>().Stop=false;
	}
	
	void Game_has_Completed()
	{audio.volume=0; AudioListener.volume=0;
	
		// Audio is cut twice: the global listener volume goes to zero and the camera's listener is
		// disabled.
		Cam.GetComponent<AudioListener>().enabled=false;
		
		Car.GetComponent<CarControllerV2>().enabled=false;
		GameComplete_Dialouge.SetActive(true);
		Fuel_Remaining = GameObject.Find("Fuel_Remaining");
		Coins = GameObject.Find("Coins");
		GC_Time = Fuel_Remaining.GetComponent<UILabel>();
		GC_Coins =Coins.GetComponent<UILabel>();
		Score_GO = GameObject.Find("Score");
		GC_Score = Score_GO.GetComponent<UILabel>();
		
		// StartingTime is read as the remaining amount and shown as a percentage.
		RemainingTime=GameManager.GetComponent<GameManager>().StartingTime;
		
		GC_Time.text=RemainingTime.ToString()+" %";
		
		Time.timeScale=0;
		
		// Example: RemainingTime 40 on mission 2 gives 40*1850 = 74000; any other mission value
		// leaves Score unchanged.
		if(PlayerPrefs.GetInt("MissionSelected")==1)
		{
			Score=RemainingTime*1500;
		}
		else if(PlayerPrefs.GetInt("MissionSelected")==2)
		{
			Score=RemainingTime*1850;
		}
		else if(PlayerPrefs.GetInt("MissionSelected")==3)
		{
			Score=RemainingTime*2800;
		}
		
		GC_Score.text = Score.ToString();
		
		
		if(PlayerPrefs.GetInt("MissionSelected")==1)
		{
			Ic_1t=800;
			Ic_R=200;
		}
		else if(PlayerPrefs.GetInt("MissionSelected")==2)
		{
			Ic_1t=1000;
			Ic_R=250;
		}
		else if(PlayerPrefs.GetInt("MissionSelected")==3)
		{
			Ic_1t=900;
			Ic_R=225;
		}
		print(PlayerPrefs.GetInt("LevelBeingPlayed"));
		print(PlayerPrefs.GetInt("CurrentLevel"));
		
		// A first clear is when the played level equals CurrentLevel and pays 8000 plus Ic_1t per
		// earlier level; a replay pays 2000 plus Ic_R per earlier level. Example: mission 2, level
		// 3, first clear gives 8000+2*1000 = 10000, and a replay gives 2000+2*250 = 2500.
		if(PlayerPrefs.GetInt("CurrentLevel")==PlayerPrefs.GetInt("LevelBeingPlayed"))
		{
			
			if(PlayerPrefs.GetInt("LevelBeingPlayed")!=1)
			{
				for(int i=1;i<= PlayerPrefs.GetInt("LevelBeingPlayed")-1 ;i++)
				{
					IncreasingCoins_1stTime = IncreasingCoins_1stTime + Ic_1t;
				}
					PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+8000+IncreasingCoins_1stTime);
					TotalCoins=8000+IncreasingCoins_1stTime;
			}
			else
			{
				PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+8000);
				TotalCoins=8000;
			}
			
			// Advancing CurrentLevel here is what lets the unlock check below pass.
			PlayerPrefs.SetInt("CurrentLevel",PlayerPrefs.GetInt("CurrentLevel")+1);
		}
		
		else
		{
			if(PlayerPrefs.GetInt("LevelBeingPlayed")!=1)
			{
				for(int i=1;i<= PlayerPrefs.GetInt("LevelBeingPlayed")-1 ;i++)
				{
					IncreasingCoins_Replay = IncreasingCoins_Replay + Ic_R;
				}
					PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+2000+IncreasingCoins_Replay);
					TotalCoins=2000+IncreasingCoins_Replay;
			}
			else
			{
				PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+2000);	
				TotalCoins=2000;
			}
		}
		GC_Coins.text = TotalCoins.ToString();
		
		// Runs after CurrentLevel has been incremented, so a first clear of the furthest level
		// leaves it one above the grid's UnlockedLevels (1 when never saved) and opens the next one.
		if(PlayerPrefs.GetInt("CurrentLevel")==PlayerPrefs.GetInt("UnlockedLevels",1)+1)
		{
			PlayerPrefs.SetInt("UnlockedLevels",PlayerPrefs.GetInt("UnlockedLevels",1)+1);
		}
		
		// Runs on every completion, whether it is a first clear or a replay.
		Singleton<GameController>.Instance.UnlockNextStage();
		HZInterstitialAd.show("default");
	}
}
