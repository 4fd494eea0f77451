/*
 * Drives the mission selection screen. Start unlocks mission buttons from the unlocked count held
 * by GameController, shows the banner, fills the coin label and logs the screen. Each mission
 * button stores its number in both PlayerPrefs and GameController. The shared waitforSound
 * coroutine then plays the click and loads the next scene.
 */
using UnityEngine;
using System.Collections;

public class MissionSelectionUIController : MonoBehaviour 
{
    public AudioClip clickClip;
    public UILabel Coins;
    
    public GameObject Level2_Locked;
    public GameObject Level3_Locked;
    
    public GameObject Level2;
    public GameObject Level3;
    
    void Start()
    {
        int val = Singleton<GameController>.Instance.getUnlockedMissions();
        
        // The checks are nested, so mission 3 can only open together with mission 2. A count of 2
        // shows mission 2 and leaves 3 locked, while 3 or more opens both.
        if(val>1)
        {
            Level2_Locked.SetActive(false);
            Level2.SetActive(true);
            if(val>2)
            {
                Level3_Locked.SetActive(false);
                Level3.SetActive(true);
            }
        }
        
        GameObject ads = GameObject.FindGameObjectWithTag("Admob");
        if(ads != null)
        {
            ads.SendMessage("ShowBanner");
        }
        // TotalCoins reads as 0 when it was never saved.
        Coins.text = PlayerPrefs.GetInt("TotalCoins").ToString();
        GoogleAnalyticsV3 ga = FindObjectOfType(typeof(GoogleAnalyticsV3)) as GoogleAnalyticsV3;
        if(ga != null)
        {
            ga.LogScreen("MissionSelection");
        }
    }   
    
    /// <summary>
    /// After a 0.15 second delay for the click, ids 1 to 3 load Store, LevelSelection or
    /// Car_Upgradation and ask Unity to unload unused assets. Any other id loads nothing.
    /// </summary>
    IEnumerator waitforSound(int id)
    {
        if (Constants.isSoundOn()) 
        {
            audio.PlayOneShot(clickClip,0.3f);
        }
        yield return new WaitForSeconds(.15f);
        switch (id) 
        {
        
        case 1:
            Application.LoadLevel("Store");  
            Resources.UnloadUnusedAssets();
            break;
        case 2:
            Application.LoadLevel("LevelSelection");  
            Resources.UnloadUnusedAssets();
            break;
        case 3: 
            Application.LoadLevel("Car_Upgradation");
            Resources.UnloadUnusedAssets();
            break;
        }
        
        
    }
    public void homePressed()
    {
        StartCoroutine(waitforSound(3));
    }
    
    public void MissionClicked1()
    {  
        // Each mission button writes the same number to the pref and to GameController's field,
        // then moves on to LevelSelection.
        PlayerPrefs.SetInt("MissionSelected", 1);
        Singleton<GameController>.Instance.SelectedMission = 1;
        StartCoroutine(waitforSound(2));
    }
    public void MissionClicked2()
    {
        PlayerPrefs.SetInt("MissionSelected", 2);
        Singleton<GameController>.Instance.SelectedMission = 2;
       StartCoroutine(waitforSound(2));
    }
    
    public void MissionClicked3()
    {
        Singleton<GameController>.Instance.SelectedMission = 3;
          PlayerPrefs.SetInt("MissionSelected", 3);
        StartCoroutine(waitforSound(2));
    }
    public void Store()
    {
        if (Constants.isSoundOn()) 
        {
            audio.PlayOneShot(clickClip,0.3f);
        }
        Invoke("GotoStore",0.5f);
    }
    void GotoStore()
    {
        Application.LoadLevel("Car_Upgradation");
    }
    void Update () 
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape leaves for Car_Upgradation at once, with no click sound or delay.
            Application.LoadLevel("Car_Upgradation");  
            Resources.UnloadUnusedAssets();
        }
    }
}
