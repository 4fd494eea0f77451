/*
 * Runs the main menu. At start it sets up the ad and analytics services, removes a duplicate music
 * object, resets the time scale, and shows the store button only once the tutorial is done. Most
 * button handlers play the click clip and then act after a short delay, usually through the
 * waitforSound coroutine, which picks a scene load, a settings panel or an external page by an
 * integer id. Escape, handled in Update, closes the quit or settings panel or opens the quit
 * panel. A purchase event with id 0 records that ads were bought and removes the ads object.
 */
using UnityEngine;
using System.Collections;

public class MainMenuUiController : MonoBehaviour 
{
    public GameObject adssObj;
    
    public AudioClip clickClip;
    public GameObject Load;
    
    public GameObject StoreButton; 
    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable keeps the static event from calling into
        // this controller after it is disabled or destroyed.
        OpenIABEventManager.UIEventTrigger += PurchaseSuccesCb;
    }
    
    void OnDisable()
    {
        OpenIABEventManager.UIEventTrigger -= PurchaseSuccesCb;
    }
    
    void PurchaseSuccesCb(int id)
    { 
        // Only id 0 is handled. The flag goes into PlayerPrefs so it lasts across sessions, and
        // any other id is ignored.
        if(id == 0)
        {
            PlayerPrefs.SetInt("AddsBought", 1);
            if(adssObj!=null)
                Destroy(adssObj);
        }
    }    
    void Start()
    {
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        HZInterstitialAd.fetch("default");
        UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        
        // When more than one object is tagged Music, one of them is destroyed so only one remains.
        // The tag search does not fix which one goes.
        if(GameObject.FindGameObjectsWithTag("Music").Length>1)
        {
            Destroy(GameObject.FindGameObjectWithTag("Music"));
        }   
        // The store button appears only when the Tutorial pref is 1. A missing key reads as 0 and
        // hides it.
        if(PlayerPrefs.GetInt("Tutorial") != 1 )
        {
            StoreButton.SetActive(false);
        }
        else
        {
            StoreButton.SetActive(true);
        }
        // Pause and tutorial screens in gameplay set the time scale to 0. Resetting it here keeps
        // this menu's Invoke calls and WaitForSeconds delays running.
        Time.timeScale = 1;
        
        
        SetInitialPrefs();
        GoogleAnalyticsV3 ga = FindObjectOfType(typeof(GoogleAnalyticsV3)) as GoogleAnalyticsV3;
        if(ga != null)
        {
            ga.StartSession();
            ga.LogScreen("MainMenu");
            // Keeps the object named GAv3 across scene loads, so later scenes can still find the
            // analytics component.
            DontDestroyOnLoad( GameObject.Find("GAv3"));
        }
        
        Invoke("showBanner",3.3f);
    }    
    void SetInitialPrefs()
    {
    } 
    void showBanner()
    {
        // The ad object is found by tag, and if none exists the banner request is skipped.
        GameObject ads = GameObject.FindGameObjectWithTag("Admob");
        if(ads != null)
        {
            ads.SendMessage("ShowBanner");
        }
    }
    public void Store()
    {
        if (Constants.isSoundOn()) 
        {
            // The click plays at 0.3 volume on this object's AudioSource. The 0.5 second Invoke
            // lets it be heard before the scene changes.
            audio.PlayOneShot(clickClip,0.3f);
        }
        Invoke("GotoStore",0.5f);
    }
    void GotoStore()
    {
        Application.LoadLevel("Car_Upgradation");
    }
    public void Play()
    {
        StartCoroutine(waitforSound(0));
    }
    public void PlayFaderCompleteCB()
    {
        Application.LoadLevel ("MissionSelection");
    }
    public void ratePressed()
    {
        StartCoroutine(waitforSound(2));
    }
    public void settingPressed()
    {
        // The coroutine creates the settings panel after its 0.2 second delay, while the
        // interstitial request below is sent at once.
        StartCoroutine(waitforSound(1));
        
        GameObject ads = GameObject.FindGameObjectWithTag("Admob");
        if(ads != null)
        {
            ads.SendMessage("ShowInterstitial");
        }
    }
    public void moreGamesPressed()
    {
        StartCoroutine(waitforSound(3));
    }
    public void CrossPressed()
    {
        if (Constants.isSoundOn()) 
        {
            audio.PlayOneShot(clickClip,0.3f);
        }
        // The quit panel prefab is loaded from Resources and parented under this object. Local
        // position and scale are reset afterwards because reparenting keeps the world transform.
        GameObject quituiObj=(GameObject)Instantiate (Resources.Load("QuitUI"));
        quituiObj.transform.parent=transform;
        quituiObj.transform.localPosition=new Vector3(0,0,0);
        quituiObj.transform.localScale=new Vector3(1,1,1);
        // An ad is shown every time the quit panel opens, including when Escape opens it.
        UnityEngine.Advertisements.Advertisement.Show();
    }
    public void buyAddsPressed()
    {
        if (Constants.isSoundOn()) 
        {
            audio.PlayOneShot(clickClip,0.3f);
        }
        FindObjectOfType<OpenIABPurchaseHandler>().purchaseRemoveAdds();
    }
    public void Game1Pressed()
    {
        // Opens an external store page. The three GameNPressed handlers differ only in the page
        // and play no click sound.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.syravel.frontline.train.commando");
    }
    public void Game2Pressed()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.syravel.warship.modern.navy.battle");
    }
    public void Game3Pressed()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.syravel.robot.terminator.cyborg");
    }
    /// <summary>
    /// Plays the click and waits 0.2 seconds so it is heard, then acts on id: 0 play, 1 settings, 2
    /// rate page, 3 developer page. Any other id does nothing after the sound.
    /// </summary>
    IEnumerator waitforSound(int id)
    {
        if (Constants.isSoundOn()) 
        {
            audio.PlayOneShot(clickClip,0.3f);
        }
        yield return new WaitForSeconds(.2f);
        switch (id) 
        {
        case 0:
            // While the Tutorial pref is not 1, Play shows the loading object and opens the
            // tutorial level one second later. Once the tutorial is done it goes straight to car
            // selection.
            if(PlayerPrefs.GetInt("Tutorial") != 1)
            {
             Load.SetActive(true);
              Invoke("load_Tutorial",1);
           }
           else
           {
            Application.LoadLevel ("CarSelection");
           }
           break;
            
        case 1:
            // Same pattern as the quit panel: create it under this object, then reset local
            // position and scale.
            GameObject settings=(GameObject)Instantiate (Resources.Load("Settings"));
            settings.transform.parent=transform;
            settings.transform.localPosition=new Vector3(0,0,0);
            settings.transform.localScale=new Vector3(1,1,1);
            break;
        case 2:
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.syravel.car.stunt.mania");
            break;
        case 3:
            Application.OpenURL("https://play.google.com/store/apps/developer?id=GarleNor");
            break;
            
            
        }
        
        
    }
    void load_Tutorial()
    {
        Application.LoadLevel ("Tutorial_Level");
    }
    
    void Update () 
    {
        // The three Escape checks run in order within one frame. Destroy only takes effect at the
        // end of the frame, so after this block removes an open quit panel the next check still
        // finds it and does not reopen it. The net effect: Escape closes the quit panel if it is
        // open, otherwise closes settings if open, otherwise opens the quit panel.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if(GameObject.FindGameObjectWithTag("QuitUI")!=null)
            {
                Destroy(GameObject.FindGameObjectWithTag("QuitUI"));
                
            }
        }
        
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if(GameObject.FindGameObjectWithTag("QuitUI")==null)
            {
                if(GameObject.FindGameObjectWithTag("Settings")==null)
                {
                    CrossPressed();
                }
            }
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if(GameObject.FindGameObjectWithTag("Settings")!=null)
            {
                Destroy(GameObject.FindGameObjectWithTag("Settings"));            
                
            }
        }
        
        
    }
}
