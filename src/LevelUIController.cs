/*
 * Runs the level-selection screen. Start works out how many levels are open, and a coroutine locks
 * or unlocks each stage button; a LevelClick button then calls LevelClicked with its number.
 * LevelClicked turns that number into a level across missions and stores it in lvl. LevelClicked1
 * then checks lvl against unlockedLevels and against car and upgrade values kept in PlayerPrefs. A
 * level that passes is saved as LevelNo and startClicked loads the Level scene; otherwise a
 * buy-car or buy-upgrades panel replaces the level panel.
 */
using UnityEngine;
using System.Collections;

public class LevelUIController : MonoBehaviour {
	/// <summary>
	/// Stage buttons in order; each needs a LevelClick component and a collider, since
	/// InstantiateStages uses both by array index.
	/// </summary>
	public GameObject[] stagesArray;
	/// <summary>
	/// Highest level number that may be played, counted across missions; Start replaces this 1 with
	/// 100 or with the GameController value.
	/// </summary>
	private int unlockedLevels=1;
	
	public AudioClip clickClip;
	
	public GameObject loadingPanel;
	
	public GameObject BuyNewCar_D, Level, Buy_Upgrades;
	
	/// <summary>
	/// Level number across missions from the last click; if MissionSelected is not 1, 2 or 3, it
	/// keeps its previous value, which is 0 at first.
	/// </summary>
	int lvl;
	
	// Use this for initialization
	void Start () 
	{		
		print (PlayerPrefs.GetInt("LevelNo"));
		// A mission below the highest unlocked one opens every level: 100 makes every stage index
		// pass the test in InstantiateStages and every level pass the check in LevelClicked1.
		if (Singleton<GameController>.Instance.SelectedMission < Singleton<GameController>.Instance.getUnlockedMissions())
		{
			unlockedLevels = 100;
		}
		else
		{
			unlockedLevels=Singleton<GameController>.Instance.getUnlockedLevels();
		}
	
		// The lock loop runs inside this call, before the coroutine's only yield; the 0.2 s wait
		// after the loop delays nothing.
		StartCoroutine(InstantiateStages());
		
		Coins.text=PlayerPrefs.GetInt("TotalCoins").ToString();
		// Analytics is optional: without a GoogleAnalyticsV3 in the scene, the screen is simply
		// not logged.
		GoogleAnalyticsV3 ga= FindObjectOfType(typeof(GoogleAnalyticsV3)) as GoogleAnalyticsV3;
		if (ga!=null)
		{
			ga.LogScreen("LevelSelection");
		}
	}
	
	
	public UILabel Coins;
	
	
	void Update () 
	{
		// Escape loads MissionSelection at once, without the click sound and delay that
		// BackClicked uses.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("MissionSelection");
			Resources.UnloadUnusedAssets();
		}
	}
	
	//Instantiate the stages here , lock and unlock stages as well
	IEnumerator InstantiateStages () 
	{
		Debug.Log("unlocked stages "+unlockedLevels);
		for(int i=0;i<stagesArray.Length;i++)
		{
			// Index i is open when its level over all missions is at most unlockedLevels; with 3 in
			// mission 1, indices 0 to 2 open, with 13 in mission 2, indices 0 to 2 open.
			if(i+(Singleton<GameController>.Instance.SelectedMission-1)*10<unlockedLevels)
			{
				// Only the open branch touches the collider; a locked stage keeps the collider
				// state it had in the scene.
				stagesArray[i].collider.enabled=true;
				stagesArray[i].GetComponent<LevelClick>().hideLock();
			}
			else
			{
				stagesArray[i].GetComponent<LevelClick>().showLock();
			}
		}
		yield return new WaitForSeconds(0.2f);
	}
	
	
	public DescriptionUiController descContr;
	
	
	/// <summary>
	/// stageId is not used; the panel always gets the same heading and text.
	/// </summary>
	public void showLevelDescriptions(int stageId)
	{
		descContr.gameObject.SetActive(true);
		descContr.setDescription("Good One!","Chaa chu gya hy uk");
	}
	
	/// <summary>
	/// Turns a button number into a level number across missions of ten. It reads the
	/// MissionSelected pref, not the GameController.SelectedMission read in Start; for example,
	/// mission 2 and button 3 give lvl 13.
	/// </summary>
	public void LevelClicked(int lvlNumb)
	{
		if (PlayerPrefs.GetInt("MissionSelected") == 1)
		{
			lvl = lvlNumb;
		}
		else if (PlayerPrefs.GetInt("MissionSelected") == 2)
		{
			lvl = lvlNumb + 10;
		}
		else if (PlayerPrefs.GetInt("MissionSelected") == 3)
		{
			lvl = lvlNumb + 20;
		}
		
		print (lvl);
		LevelClicked1();
	}
	
	
	void LevelClicked1()
	{
		Debug.Log(lvl);
		Debug.Log("unlockedStages "+unlockedLevels);
		// Locked levels do nothing: with unlockedLevels at 5, a click that gives lvl 6 returns
		// here.
		if(lvl>unlockedLevels) 
			return;
		
		// SelectedLevel is set before the car and upgrade checks, so it stays set even when a buy
		// panel opens instead.
		Singleton<GameController>.Instance.SelectedLevel=lvl;
		
		// Levels 8, 15 and 24 need the Car pref to equal 2, 3 and 4 exactly; any other value,
		// higher ones included, opens the buy-car panel.
		if (lvl == 8 && PlayerPrefs.GetInt("Car") == 2)
		{
			Debug.Log(lvl);
			Debug.Log(lvl);
			PlayerPrefs.SetInt("LevelNo",lvl);
			
			if(lvl>unlockedLevels) 
			return;
		
			Singleton<GameController>.Instance.SelectedLevel=lvl;
			startClicked();
			return;
		}
		
		else if (lvl == 8)
		{
			BuyNewCar_D.SetActive(true);
			Level.SetActive(false);
			print ("Me");
			return;
		}
		
		if (lvl == 15 && PlayerPrefs.GetInt("Car") == 3)
		{
			Debug.Log(lvl);
			Debug.Log("unlockedStages "+unlockedLevels);
			PlayerPrefs.SetInt("LevelNo",lvl);
			
			if(lvl>unlockedLevels) 
			return;
		
			Singleton<GameController>.Instance.SelectedLevel=lvl;
			startClicked();
			return;
		}
		
		else if (lvl == 15)
		{
			BuyNewCar_D.SetActive(true);
			Level.SetActive(false);
			return;
		}
		
		if (lvl == 24 && PlayerPrefs.GetInt("Car") == 4)
		{
			Debug.Log(lvl);
			Debug.Log("unlockedStages "+unlockedLevels);
			PlayerPrefs.SetInt("LevelNo",lvl);
			
			if(lvl>unlockedLevels) 
			return;
		
			Singleton<GameController>.Instance.SelectedLevel=lvl;
			startClicked();
			return;
		}
		
		else if (lvl == 24)
		{
			BuyNewCar_D.SetActive(true);
			Level.SetActive(false);
			return;
		}
		
		// The other gated levels need all four upgrade prefs of one car to reach minimum values:
		// levels 2 to 7 read Car1, 9 to 14 read Car2, and 16 to 20 read Car3. LevelNo is saved in
		// both branches, so it still holds the chosen level if Exit later calls startClicked.
		switch (lvl)
		{
			case 2:
				if (
				PlayerPrefs.GetInt("Car1_Boost") >= 1 &&
				PlayerPrefs.GetInt("Car1_Fuel") >= 1 &&
				PlayerPrefs.GetInt("Car1_Engine") >= 1 &&
				PlayerPrefs.GetInt("Car1_Brakes") >= 1 )
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					startClicked();
				}
				else 
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					Buy_Upgrades.SetActive(true);
					Level.SetActive(false);
				}
			break;
			
			case 3:
				if (
				PlayerPrefs.GetInt("Car1_Boost") >= 2 &&
				PlayerPrefs.GetInt("Car1_Fuel") >= 2 &&
				PlayerPrefs.GetInt("Car1_Engine") >= 2 &&
				PlayerPrefs.GetInt("Car1_Brakes") >= 2 )
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					startClicked();
				}
				else 
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					Buy_Upgrades.SetActive(true);
					Level.SetActive(false);
				}
			break;
			
			case 4:
				// Thresholds can differ within a level: level 4 asks for Boost and Engine at 3 but
				// Fuel and Brakes at 2. A pref that was never saved reads as 0 and fails every
				// check.
				if (
				PlayerPrefs.GetInt("Car1_Boost") >= 3 &&
				PlayerPrefs.GetInt("Car1_Fuel") >= 2 &&
				PlayerPrefs.GetInt("Car1_Engine") >= 3 &&
				PlayerPrefs.GetInt("Car1_Brakes") >= 2 )
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					startClicked();
				}
				else 
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					Buy_Upgrades.SetActive(true);
					Level.SetActive(false);
				}
			break;
			
			case 5:
				if (
				PlayerPrefs.GetInt("Car1_Boost") >= 3 &&
				PlayerPrefs.GetInt("Car1_Fuel") >= 3 &&
				PlayerPrefs.GetInt("Car1_Engine") >= 4 &&
				PlayerPrefs.GetInt("Car1_Brakes") >= 2 )
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					startClicked();
				}
				else 
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					Buy_Upgrades.SetActive(true);
					Level.SetActive(false);
				}
			break;
			
			case 6:
				if (
				PlayerPrefs.GetInt("Car1_Boost") >= 3 &&
				PlayerPrefs.GetInt("Car1_Fuel") >= 3 &&
				PlayerPrefs.GetInt("Car1_Engine") >= 4 &&
				PlayerPrefs.GetInt("Car1_Brakes") >= 3 )
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					startClicked();
				}
				else 
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					Buy_Upgrades.SetActive(true);
					Level.SetActive(false);
				}
			break;
			
			case 7:
				if (
				PlayerPrefs.GetInt("Car1_Boost") >= 4 &&
				PlayerPrefs.GetInt("Car1_Fuel") >= 4 &&
				PlayerPrefs.GetInt("Car1_Engine") >= 4 &&
				PlayerPrefs.GetInt("Car1_Brakes") >= 4 )
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					startClicked();
				}
				else 
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					Buy_Upgrades.SetActive(true);
					Level.SetActive(false);
				}
			break;
			
			// From level 9 on, the same checks read the Car2 keys.
			case 9:
				if (
				PlayerPrefs.GetInt("Car2_Boost") >= 1 &&
				PlayerPrefs.GetInt("Car2_Fuel") >= 1 &&
				PlayerPrefs.GetInt("Car2_Engine") >= 1 &&
				PlayerPrefs.GetInt("Car2_Brakes") >= 1 )
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					startClicked();
				}
				else 
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					Buy_Upgrades.SetActive(true);
					Level.SetActive(false);
				}
			break;
			
			case 10:
				if (
				PlayerPrefs.GetInt("Car2_Boost") >= 2 &&
				PlayerPrefs.GetInt("Car2_Fuel") >= 2 &&
				PlayerPrefs.GetInt("Car2_Engine") >= 2 &&
				PlayerPrefs.GetInt("Car2_Brakes") >= 2 )
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					startClicked();
				}
				else 
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					print ("123");
					Buy_Upgrades.SetActive(true);
					Level.SetActive(false);
				}
			break;
			
			case 11:
				if (
				PlayerPrefs.GetInt("Car2_Boost") >= 3 &&
				PlayerPrefs.GetInt("Car2_Fuel") >= 3 &&
				PlayerPrefs.GetInt("Car2_Engine") >= 3 &&
				PlayerPrefs.GetInt("Car2_Brakes") >= 2 )
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					startClicked();
				}
				else 
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					Buy_Upgrades.SetActive(true);
					Level.SetActive(false);
				}
			break;
			
			case 12:
				if (
				PlayerPrefs.GetInt("Car2_Boost") >= 4 &&
				PlayerPrefs.GetInt("Car2_Fuel") >= 3 &&
				PlayerPrefs.GetInt("Car2_Engine") >= 4 &&
				PlayerPrefs.GetInt("Car2_Brakes") >= 3 )
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					startClicked();
				}
				else 
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					Buy_Upgrades.SetActive(true);
					Level.SetActive(false);
				}
			break;
			
			case 14:
				if (
				PlayerPrefs.GetInt("Car2_Boost") >= 4 &&
				PlayerPrefs.GetInt("Car2_Fuel") >= 4 &&
				PlayerPrefs.GetInt("Car2_Engine") >= 4 &&
				PlayerPrefs.GetInt("Car2_Brakes") >= 4 )
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					startClicked();
				}
				else 
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					Buy_Upgrades.SetActive(true);
					Level.SetActive(false);
				}
			break;
			
			// From level 16 on, the checks read the Car3 keys.
			case 16:
				if (
				PlayerPrefs.GetInt("Car3_Boost") >= 1 &&
				PlayerPrefs.GetInt("Car3_Fuel") >= 1 &&
				PlayerPrefs.GetInt("Car3_Engine") >= 1 &&
				PlayerPrefs.GetInt("Car3_Brakes") >= 1 )
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					startClicked();
				}
				else 
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					Buy_Upgrades.SetActive(true);
					Level.SetActive(false);
				}
			break;
			
			case 17:
				if (
				PlayerPrefs.GetInt("Car3_Boost") >= 2 &&
				PlayerPrefs.GetInt("Car3_Fuel") >= 2 &&
				PlayerPrefs.GetInt("Car3_Engine") >= 2 &&
				PlayerPrefs.GetInt("Car3_Brakes") >= 2 )
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					startClicked();
				}
				else 
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					Buy_Upgrades.SetActive(true);
					Level.SetActive(false);
				}
			break;
			
			case 18:
				if (
				PlayerPrefs.GetInt("Car3_Boost") >= 3 &&
				PlayerPrefs.GetInt("Car3_Fuel") >= 2 &&
				PlayerPrefs.GetInt("Car3_Engine") >= 3 &&
				PlayerPrefs.GetInt("Car3_Brakes") >= 2 )
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					startClicked();
				}
				else 
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					Buy_Upgrades.SetActive(true);
					Level.SetActive(false);
				}
			break;
			
			case 19:
				if (
				PlayerPrefs.GetInt("Car3_Boost") >= 3 &&
				PlayerPrefs.GetInt("Car3_Fuel") >= 3 &&
				PlayerPrefs.GetInt("Car3_Engine") >= 4 &&
				PlayerPrefs.GetInt("Car3_Brakes") >= 2 )
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					startClicked();
				}
				else 
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					Buy_Upgrades.SetActive(true);
					Level.SetActive(false);
				}
			break;
			
			case 20:
				if (
				PlayerPrefs.GetInt("Car3_Boost") >= 3 &&
				PlayerPrefs.GetInt("Car3_Fuel") >= 3 &&
				PlayerPrefs.GetInt("Car3_Engine") >= 4 &&
				PlayerPrefs.GetInt("Car3_Brakes") >= 3 )
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					startClicked();
				}
				else 
				{
					PlayerPrefs.SetInt("LevelNo",lvl);
					Buy_Upgrades.SetActive(true);
					Level.SetActive(false);
				}
			break;
			
			// Levels 1 and 13 and the other levels above 20 start directly.
			default:
					PlayerPrefs.SetInt("LevelNo",lvl);
					startClicked();
			break;
		}
	}
	
	
	/// <summary>
	/// Hides the banner and shows an interstitial through SendMessage on the object tagged Admob,
	/// and skips this when no such object exists; SendMessage reports an error if no component on
	/// that object has the method.
	/// </summary>
	public void startClicked()
	{
		GameObject admob = GameObject.FindGameObjectWithTag("Admob");
		
		if(admob!=null)
		{
			admob.SendMessage("HideBanner");
			admob.SendMessage("ShowInterstitial");
		}
		
		// Id 2 loads the Level scene after the click sound; the loading panel is shown right away
		// while that 0.2 s wait runs.
		StartCoroutine(waitforSound(2));
		
		loadingPanel.SetActive(true);
	}
	
	/// <summary>
	/// Plays the click at 0.3 volume when sound is on, waits 0.2 s, then loads a scene by id and
	/// unloads unused assets: 1 loads MissionSelection, 2 loads Level, 3 loads MainMenu. Any other
	/// id loads nothing.
	/// </summary>
	IEnumerator waitforSound(int id) {
		if(Constants.isSoundOn()) 
			audio.PlayOneShot(clickClip,0.3f);
		
		yield return new WaitForSeconds(0.2f);
		switch(id) {
			case 1:Application.LoadLevel("MissionSelection");Resources.UnloadUnusedAssets();break;
			case 2:Application.LoadLevel("Level");Resources.UnloadUnusedAssets();break;
			case 3:Application.LoadLevel("MainMenu");Resources.UnloadUnusedAssets();break;
		}
	}
	
	
	public void BackClicked()
	{
		StartCoroutine(waitforSound(1));
	}
	
	/// <summary>
	/// Invoke finds GotoStore by its name string, so renaming that method stops the store from
	/// opening without any compile error.
	/// </summary>
	public void Store () 
	{
		if(Constants.isSoundOn()) 
			audio.PlayOneShot(clickClip,0.3f);
		
		Invoke("GotoStore",0.5f);
	}
	private void GotoStore()
	{
		// Unlike waitforSound, this load does not call Resources.UnloadUnusedAssets.
		Application.LoadLevel("Car_Upgradation");
	}
	
	/// <summary>
	/// Closes both buy panels, shows the level panel again and starts loading through startClicked,
	/// with no further car or upgrade check.
	/// </summary>
	public void Exit()
	{
		BuyNewCar_D.SetActive(false);
		Buy_Upgrades.SetActive(false);
		Level.SetActive(true);
		
		startClicked();
	}
}
