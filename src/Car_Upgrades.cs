/*
 * Runs the per-car upgrade shop, where coins buy up to four levels of four parts (engine, fuel,
 * brakes, boost) for the selected car. All progress is kept in PlayerPrefs. Start seeds default
 * levels on first launch, reads the chosen car and fills the level and price labels. Each part's
 * button method checks the current level and the coin total, charges the cost, raises the level
 * and refreshes that part's labels. When coins are short, a dialog opens that may offer a rewarded
 * video granting coins, and the navigation buttons play a click before loading another scene.
 */
using UnityEngine;

public class Car_Upgrades : MonoBehaviour {
	// sound effect
	public AudioClip clickClip, UpgradeSound;
	/// <summary>
	/// Level readouts indexed 0 engine, 1 fuel, 2 brakes, 3 boost, each written as "level/4".
	/// </summary>
	public UILabel[] Labels;
	/// <summary>
	/// Cost of the next upgrade per part, in the same index order as Labels, or "FULL" once a part
	/// reaches level 4.
	/// </summary>
	public UILabel[] Prices;
	public UILabel Coins;

	public GameObject Not_Enough_Coins;
	public GameObject Upgrade_Message,WatchVideo,CoinsEarned;
	
	/// <summary>
	/// Selected car number, read once in Start. Every part key is built from it, e.g. Car=2 gives
	/// "Car2_Engine".
	/// </summary>
	private int Car;

	// Use this for initialization
	void Start () {

		// Shows an interstitial ad each time this screen starts, before any other setup.
		HZInterstitialAd.show ("default");
		

		// First-launch seeding: unless the LaunchingGame flag is 1, select car 1 and zero all
		// sixteen part levels for cars 1 to 4. Setting the flag last keeps later visits from
		// wiping bought upgrades. TotalCoins is not touched here.
		if(PlayerPrefs.GetInt("LaunchingGame")!=1){
			PlayerPrefs.SetInt ("Car", 1);
			PlayerPrefs.SetInt ("FirstTimeBoostMessage", 0);
			//car1 
			PlayerPrefs.SetInt("Car1_Engine",0);
			PlayerPrefs.SetInt("Car1_Boost",0);
			PlayerPrefs.SetInt("Car1_Fuel",0);
			PlayerPrefs.SetInt("Car1_Brakes",0);
			//car2
			PlayerPrefs.SetInt("Car2_Engine",0);
			PlayerPrefs.SetInt("Car2_Boost",0);
			PlayerPrefs.SetInt("Car2_Fuel",0);
			PlayerPrefs.SetInt("Car2_Brakes",0);
			//car3
			PlayerPrefs.SetInt("Car3_Engine",0);
			PlayerPrefs.SetInt("Car3_Boost",0);
			PlayerPrefs.SetInt("Car3_Fuel",0);
			PlayerPrefs.SetInt("Car3_Brakes",0);
			//car4
			PlayerPrefs.SetInt("Car4_Engine",0);
			PlayerPrefs.SetInt("Car4_Boost",0);
			PlayerPrefs.SetInt("Car4_Fuel",0);
			PlayerPrefs.SetInt("Car4_Brakes",0);

			PlayerPrefs.SetInt ("LaunchingGame", 1);
		}

		// Read after seeding, so a first launch gets car 1.
		Car=PlayerPrefs.GetInt ("Car");

		// The banner is requested by SendMessage on an object tagged Admob, and only if one
		// exists.
		GameObject admob = GameObject.FindGameObjectWithTag("Admob");

		if(admob!=null){
			admob.SendMessage("ShowBanner");
		}

		Labels [0].text=PlayerPrefs.GetInt ("Car" + Car + "_Engine").ToString()+"/4";
		Labels [1].text=PlayerPrefs.GetInt ("Car" + Car + "_Fuel").ToString()+"/4";
		Labels [2].text=PlayerPrefs.GetInt ("Car" + Car + "_Brakes").ToString()+"/4";
		Labels [3].text=PlayerPrefs.GetInt ("Car" + Car + "_Boost").ToString()+"/4";

		Coins.text = PlayerPrefs.GetInt ("TotalCoins").ToString ();


		// Each switch shows the price of the next level, so level 1 shows the level-2 cost, and so
		// on. Level 0 matches no case, so that label keeps its current text.
		switch(PlayerPrefs.GetInt ("Car" + Car + "_Engine")){
		case 1: Prices[0].text="$7500"; break;
		case 2: Prices[0].text="$9500"; break;
		case 3: Prices[0].text="$14250"; break;
		case 4: Prices[0].text="FULL"; break;
		}

		switch(PlayerPrefs.GetInt ("Car" + Car + "_Fuel")){
		case 1: Prices[1].text="$5750"; break;
		case 2: Prices[1].text="$9500"; break;
		case 3: Prices[1].text="$12000"; break;
		case 4: Prices[1].text="FULL"; break;
		}

		switch(PlayerPrefs.GetInt ("Car" + Car + "_Brakes")){
		case 1: Prices[2].text="$5210"; break;
		case 2: Prices[2].text="$7250"; break;
		case 3: Prices[2].text="$16000"; break;
		case 4: Prices[2].text="FULL"; break;
		}

		switch(PlayerPrefs.GetInt ("Car" + Car + "_Boost")){
		case 1: Prices[3].text="$6000"; break;
		case 2: Prices[3].text="$12500"; break;
		case 3: Prices[3].text="$18220"; break;
		case 4: Prices[3].text="FULL"; break;
		}

		GoogleAnalyticsV3 mgr=FindObjectOfType<GoogleAnalyticsV3>();
		if(mgr!=null){
			mgr.LogScreen("CarUpgrades");
		}

	}
	
	// Update is called once per frame
	void Update () {
		//back button
		if( Input.GetKeyDown( KeyCode.Escape ) ) {
			// Escape, which Unity also reports for the Android back key, leaves at once without
			// the click sound, unlike Back.
			Application.LoadLevel ("CarSelection");
			Resources.UnloadUnusedAssets();	// Clean up unused asset
		}
	}

	public void Back(){
		if (Constants.isSoundOn ()) {
			audio.PlayOneShot (clickClip, 0.3f);
		}
		// The 0.5 s delay lets the click play before the scene changes. Invoke finds MoveBack by
		// its name string, so renaming the method means changing this string too.
		Invoke ("MoveBack", 0.5f);
	}
	public void MoveBack(){
		Application.LoadLevel ("CarSelection");
		Resources.UnloadUnusedAssets();	// Clean up unused asset
	}

	/// <summary>
	/// Buys the next engine level for the selected car. Costs to go from level 0 up to 4 are 3500,
	/// 7500, 9500 and 14250 coins.
	/// </summary>
	public void Engine(){
		// A part already at level 4 does nothing at all, not even opening the not-enough-coins
		// dialog.
		if (PlayerPrefs.GetInt ("Car" + Car + "_Engine", 0) < 4) {
			// At most one branch can match, because each tests a different current level. Example:
			// with 8000 coins at level 1, the first test fails and the second passes, leaving
			// level 2 and 500 coins, so the labels then show "$9500" and "2/4".
			if (PlayerPrefs.GetInt ("TotalCoins") >= 3500 && PlayerPrefs.GetInt ("Car" + Car + "_Engine", 0) == 0) {
				PlayerPrefs.SetInt ("Car" + Car + "_Engine", PlayerPrefs.GetInt ("Car" + Car + "_Engine", 0) + 1);
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 3500);
				Upgraded();
			} else if(PlayerPrefs.GetInt ("TotalCoins") >= 7500 && PlayerPrefs.GetInt ("Car" + Car + "_Engine") == 1){
				PlayerPrefs.SetInt ("Car" + Car + "_Engine", PlayerPrefs.GetInt ("Car" + Car + "_Engine", 0) + 1);
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 7500);
				Upgraded();
			}else if (PlayerPrefs.GetInt ("TotalCoins") >= 9500 && PlayerPrefs.GetInt ("Car" + Car + "_Engine") == 2) {
				PlayerPrefs.SetInt ("Car" + Car + "_Engine", PlayerPrefs.GetInt ("Car" + Car + "_Engine", 0) + 1);
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 9500);
				Upgraded();
			} else if (PlayerPrefs.GetInt ("TotalCoins") >= 14250 && PlayerPrefs.GetInt ("Car" + Car + "_Engine", 0) == 3) {
				PlayerPrefs.SetInt ("Car" + Car + "_Engine", PlayerPrefs.GetInt ("Car" + Car + "_Engine", 0) + 1);
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 14250);
				Upgraded();
			}else{

				// Reached when coins are short of the current level's cost. The video offer
				// appears only if a rewarded ad is ready and fewer than two videos have been
				// watched, a count kept on the GameController singleton.
				Not_Enough_Coins.SetActive(true);

				if (HZIncentivizedAd.isAvailable ("default")) {
					if(Singleton<GameController>.Instance.videoWatchedCount < 2){
						WatchVideo.SetActive(true);
					}
				}

			}
			
			// The refresh runs after either outcome, so the labels match the stored values.
			switch(PlayerPrefs.GetInt ("Car" + Car + "_Engine")){
				case 1: Prices[0].text="$7500"; break;
				case 2: Prices[0].text="$9500"; break;
				case 3: Prices[0].text="$14250"; break;
				case 4: Prices[0].text="FULL"; break;
			}
			
			Labels [0].text=PlayerPrefs.GetInt ("Car" + Car + "_Engine").ToString()+"/4";
			Coins.text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
		}

	}
	
	/// <summary>
	/// Same flow as Engine, with fuel costs of 2500, 5750, 9500 and 12000 and index 1 in Labels and
	/// Prices.
	/// </summary>
	public void Fuel(){
		if (PlayerPrefs.GetInt ("Car" + Car + "_Fuel") < 4) {
			if (PlayerPrefs.GetInt ("TotalCoins") >= 2500 && PlayerPrefs.GetInt ("Car" + Car + "_Fuel") == 0) {
				PlayerPrefs.SetInt ("Car" + Car + "_Fuel", PlayerPrefs.GetInt ("Car" + Car + "_Fuel") + 1);
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 2500);
				Upgraded();
			}else if(PlayerPrefs.GetInt ("TotalCoins") >= 5750 && PlayerPrefs.GetInt ("Car" + Car + "_Fuel") == 1){
				PlayerPrefs.SetInt ("Car" + Car + "_Fuel", PlayerPrefs.GetInt ("Car" + Car + "_Fuel") + 1);
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 5750);
				Upgraded();
			}else if (PlayerPrefs.GetInt ("TotalCoins") >= 9500 && PlayerPrefs.GetInt ("Car" + Car + "_Fuel") == 2) {
				PlayerPrefs.SetInt ("Car" + Car + "_Fuel", PlayerPrefs.GetInt ("Car" + Car + "_Fuel") + 1);
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 9500);
				Upgraded();
			} else if (PlayerPrefs.GetInt ("TotalCoins") >= 12000 && PlayerPrefs.GetInt ("Car" + Car + "_Fuel") == 3) {
				PlayerPrefs.SetInt ("Car" + Car + "_Fuel", PlayerPrefs.GetInt ("Car" + Car + "_Fuel") + 1);
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 12000);
				Upgraded();
			}else{

				Not_Enough_Coins.SetActive(true);

				if (HZIncentivizedAd.isAvailable ("default")) {
					if(Singleton<GameController>.Instance.videoWatchedCount < 2){
						WatchVideo.SetActive(true);
					}
				}

			}
			
			switch(PlayerPrefs.GetInt ("Car" + Car + "_Fuel")){
				case 1: Prices[1].text="$5750"; break;
				case 2: Prices[1].text="$9500"; break;
				case 3: Prices[1].text="$12000"; break;
				case 4: Prices[1].text="FULL"; break;
			}
			
			Labels [1].text=PlayerPrefs.GetInt ("Car" + Car + "_Fuel").ToString()+"/4";
			Coins.text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
		}

	}
	
	/// <summary>
	/// Same flow as Engine, with brake costs of 2250, 5210, 7250 and 16000 and index 2 in Labels
	/// and Prices.
	/// </summary>
	public void Brakes(){
		if (PlayerPrefs.GetInt ("Car" + Car + "_Brakes") < 4) {
			if (PlayerPrefs.GetInt ("TotalCoins") >= 2250 && PlayerPrefs.GetInt ("Car" + Car + "_Brakes") == 0) {
				PlayerPrefs.SetInt ("Car" + Car + "_Brakes", PlayerPrefs.GetInt ("Car" + Car + "_Brakes") + 1);
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 2250);
				Upgraded();
			}else if(PlayerPrefs.GetInt ("TotalCoins") >= 5210 && PlayerPrefs.GetInt ("Car" + Car + "_Brakes") == 1){
				PlayerPrefs.SetInt ("Car" + Car + "_Brakes", PlayerPrefs.GetInt ("Car" + Car + "_Brakes") + 1);
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 5210);
				Upgraded();
			} else if (PlayerPrefs.GetInt ("TotalCoins") >= 7250 && PlayerPrefs.GetInt ("Car" + Car + "_Brakes") == 2) {
				PlayerPrefs.SetInt ("Car" + Car + "_Brakes", PlayerPrefs.GetInt ("Car" + Car + "_Brakes") + 1);
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 7250);
				Upgraded();
			} else if (PlayerPrefs.GetInt ("TotalCoins") >= 16000 && PlayerPrefs.GetInt ("Car" + Car + "_Brakes") == 3) {
				PlayerPrefs.SetInt ("Car" + Car + "_Brakes", PlayerPrefs.GetInt ("Car" + Car + "_Brakes") + 1);
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 16000);
				Upgraded();
			}else{

				Not_Enough_Coins.SetActive(true);

				if (HZIncentivizedAd.isAvailable ("default")) {
					if(Singleton<GameController>.Instance.videoWatchedCount < 2){
						WatchVideo.SetActive(true);
					}
				}

			}
			
			switch(PlayerPrefs.GetInt ("Car" + Car + "_Brakes")){
				case 1: Prices[2].text="$5210"; break;
				case 2: Prices[2].text="$7250"; break;
				case 3: Prices[2].text="$16000"; break;
				case 4: Prices[2].text="FULL"; break;
			}
			
			Labels [2].text=PlayerPrefs.GetInt ("Car" + Car + "_Brakes").ToString()+"/4";
			Coins.text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
		}

	}
	
	/// <summary>
	/// Same flow as Engine, with boost costs of 4500, 6000, 12500 and 18220 and index 3 in Labels
	/// and Prices.
	/// </summary>
	public void Boost(){
		if (PlayerPrefs.GetInt ("Car" + Car + "_Boost") < 4) {
			if (PlayerPrefs.GetInt ("TotalCoins") >= 4500 && PlayerPrefs.GetInt ("Car" + Car + "_Boost") == 0) {
				PlayerPrefs.SetInt ("Car" + Car + "_Boost", PlayerPrefs.GetInt ("Car" + Car + "_Boost") + 1);
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 4500);
				Upgraded();
			}else if(PlayerPrefs.GetInt ("TotalCoins") >= 6000 && PlayerPrefs.GetInt ("Car" + Car + "_Boost") == 1){
				PlayerPrefs.SetInt ("Car" + Car + "_Boost", PlayerPrefs.GetInt ("Car" + Car + "_Boost") + 1);
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 6000);
				Upgraded();
			} else if (PlayerPrefs.GetInt ("TotalCoins") >= 12500 && PlayerPrefs.GetInt ("Car" + Car + "_Boost") == 2) {
				PlayerPrefs.SetInt ("Car" + Car + "_Boost", PlayerPrefs.GetInt ("Car" + Car + "_Boost") + 1);
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 12500);
				Upgraded();
			} else if (PlayerPrefs.GetInt ("TotalCoins") >= 18220 && PlayerPrefs.GetInt ("Car" + Car + "_Boost") == 3) {
				PlayerPrefs.SetInt ("Car" + Car + "_Boost", PlayerPrefs.GetInt ("Car" + Car + "_Boost") + 1);
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 18220);
				Upgraded();
			}else{

				Not_Enough_Coins.SetActive(true);

				if (HZIncentivizedAd.isAvailable ("default")) {
					if(Singleton<GameController>.Instance.videoWatchedCount < 2){
						WatchVideo.SetActive(true);
					}
				}

			}
			
			switch(PlayerPrefs.GetInt ("Car" + Car + "_Boost")){
				case 1: Prices[3].text="$6000"; break;
				case 2: Prices[3].text="$12500"; break;
				case 3: Prices[3].text="$18220"; break;
				case 4: Prices[3].text="FULL"; break;
			}
			
			Labels [3].text=PlayerPrefs.GetInt ("Car" + Car + "_Boost").ToString()+"/4";
			Coins.text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
		}
	}

	public void MoreGames(){
		if (Constants.isSoundOn ()) {
			audio.PlayOneShot (clickClip, 0.3f);
		}
		// Opens a fixed store page after the same 0.5 s click delay used by the other buttons.
		Invoke ("OpenMoreGamesPage", 0.5f);
	}
	public void OpenMoreGamesPage(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.ixrorel.car.stunts.city.racing");
	}

	public void GetCoins(){


	}

	/// <summary>
	/// Closes the dialog opened by the purchase methods when coins are short.
	/// </summary>
	public void Exit_NotEnoughCoins_D(){
		Not_Enough_Coins.SetActive(false);
	}


	public void Next(){
		if (Constants.isSoundOn ()) {
			audio.PlayOneShot (clickClip, 0.3f);
		}
		// Loads MissionSelection after a 0.5 s delay so the click can play first.
		Invoke ("MovetoNext", 0.5f);
	}
	public void MovetoNext(){
		Application.LoadLevel ("MissionSelection");
	}
	/// <summary>
	/// Called after each successful purchase. It shows the confirmation for 2 s and plays the
	/// upgrade sound at full volume when sound is on.
	/// </summary>
	public void Upgraded(){	
		Upgrade_Message.SetActive (true);
		Invoke ("Hide_Upgrade_Message", 2f);
		if (Constants.isSoundOn ()) {
			audio.PlayOneShot (UpgradeSound, 1f);
		}
	}
	public void Hide_Upgrade_Message(){
		Upgrade_Message.SetActive (false);
	}
	/// <summary>
	/// Shows a rewarded video if one is ready and registers a listener that pays the reward when
	/// the video completes.
	/// </summary>
	public void watchVideo(){

		if (HZIncentivizedAd.isAvailable ("default")) {
			HZIncentivizedAd.show("default");

			GoogleAnalyticsV3 mgr=FindObjectOfType<GoogleAnalyticsV3>();
				if(mgr!=null){
					mgr.LogScreen("Watching Video");
				}

			// The listener receives every display state. Only "incentivized_result_complete"
			// changes game state, and the others at most log.
			HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {
				if ( adState.Equals("show") ) {
					Debug.Log("HeyzapAds show");
				}
				if ( adState.Equals("hide") ) {
					Debug.Log(" HeyzapAds hide");
				}
				if ( adState.Equals("click") ) {
				}
				if ( adState.Equals("failed") ) {
				}
				if ( adState.Equals("available") ) {
				}
				if ( adState.Equals("fetched_failed") ) {
					Debug.Log("HeyzapAds fetched_failed");
				}
				if (adState.Equals("incentivized_result_complete")) {
					Debug.Log("HeyzapAds incentivized_result_complete");
					// The reward counts this watch toward the two-video limit checked in the
					// purchase methods and adds 10000 coins. It also closes the dialog and shows
					// CoinsEarned for 2 s via NEC_BG. Price labels need no refresh because levels
					// do not change.
					Singleton<GameController>.Instance.videoWatchedCount ++; 
					PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt ("TotalCoins") + 10000);
					Coins.text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
					Not_Enough_Coins.SetActive(false);
					CoinsEarned.SetActive(true);
					Invoke("NEC_BG",2);
				}
				if (adState.Equals("incentivized_result_incomplete")) {
				}
			};
			HZIncentivizedAd.setDisplayListener(listener);
		} 

		// Runs whether or not an ad was shown, requesting another ad with an empty tag.
		HZIncentivizedAd.fetch (""); 

	}

	public void NEC_BG(){
		CoinsEarned.SetActive (false);
	}
}
