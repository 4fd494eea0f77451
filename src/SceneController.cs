/*
 * Runs one gameplay level. Awake registers it with GameController, activates the level data chosen
 * by SelectedLevel and sets the time limit. Start's delayed calls hide the loading screen after 2
 * seconds and start the game 3 seconds after that. While the game runs, Update counts down the
 * remaining time, showTime pushes it to the label twice a second, and water hits raise the rescued
 * percentage through incrementRescued. The level ends at 100 percent with the completion UI, or on
 * time out or a GameOver call with the failure UI; both log an analytics event with the level
 * number and stop further updates.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class SceneController : MonoBehaviour {
    public float startTime;
    public float elapsedTime;
    public float totalTime=300;
    public float remainingTime;
    private bool isGameOver=false;
    private bool isGameStarted = false;
    private bool isGameCompleted = false;
    public float rescued=0;
    
    public UILabel lbl;
    
    public GameObject cameraSwitcher;
    public GameObject firstCam;
    
    public UIController uiController;
    public LevelMetaGamePlay[] levelMetas;
    public LevelMetaGamePlay currentLevelsMeta;
    
    private HeliController heliCont;
    void Awake()
    {
        // Registering in Awake lets WaterParticleCollision pick this controller up in its Start,
        // since objects loaded with the scene run Awake before any Start.
        Singleton<GameController>.Instance.sceneContoller = this;
        if (levelMetas.Length > 0)
        {
            // SelectedLevel counts from 1, so level 1 uses levelMetas[0]. levelTime is in minutes:
            // a value of 5 gives 300 seconds.
            currentLevelsMeta = levelMetas[Singleton<GameController>.Instance.SelectedLevel - 1];
            currentLevelsMeta.gameObject.SetActive(true);
            totalTime = 60 * currentLevelsMeta.levelTime;
        }
        heliCont = FindObjectOfType(typeof(HeliController)) as HeliController;
        heliCont.target = currentLevelsMeta.target.gameObject;
        StartCoroutine(loadInitialScene());
    }
    // Use this for initialization
    void Start () 
    {
        Invoke("waitForLoading",2);
        GoogleAnalyticsV3 ga = FindObjectOfType(typeof(GoogleAnalyticsV3)) as GoogleAnalyticsV3;
        if (ga != null) 
        {
            ga.LogScreen ("Game Play");
        }
    }   
    
    IEnumerator loadInitialScene()
    {
        firstCam.transform.position=currentLevelsMeta.firstcamTransform.position;
        firstCam.transform.eulerAngles=currentLevelsMeta.firstcamTransform.eulerAngles;

        yield return new WaitForSeconds(.1f);
    }    
    void waitForLoading()
    {
        uiController.hideLoading();
        Invoke("startGame",3);
    }
    public void startGame()
    {
        startTime = Time.time; 
        isGameStarted = true;
        cameraSwitcher.SendMessage("DoFade");
        // Refreshes the label twice a second. GameOver cancels this, but completing the level
        // leaves it running with a remainingTime that no longer changes.
        InvokeRepeating("showTime",0,.5f);
        uiController.showControls();
        Invoke("showTut",2);
    }
    void showTut()
    {
        // Tutorials show in order: the first until tut1 is saved, then the second until tut2 is
        // saved. A time scale of 0 freezes play until UIController.tutorial2pressed sets it back
        // to 1.
        if(PlayerPrefs.GetInt("tut1",0) == 0)
        {
            uiController.ShowTutorial(1);            
            Time.timeScale=0;            
        }
        else if(PlayerPrefs.GetInt("tut2",0) == 0)
        {
            uiController.ShowTutorial(2);            
            Time.timeScale=0;    
        }
        else
        {
            uiController.HideTut();
        }
        
    }
    /// <summary>
    /// Each water hit adds 0.02 percent, so reaching 100 takes 5000 hits. After completion or game
    /// over, further hits are ignored.
    /// </summary>
    public void incrementRescued()
    {
        if(isGameCompleted || isGameOver)
            return;
       
        rescued=rescued+.02f;
        // These checks run again on every later hit. Once a threshold is passed, Reduce is called
        // on each hit, and past 95 all three calls happen per hit.
        if(rescued>=50)
        {
            currentLevelsMeta.Reduce(1);
        }
        if(rescued>=80)
        {
            currentLevelsMeta.Reduce(2);
        }
        if(rescued>=95)
        {
            currentLevelsMeta.Reduce(3);
        }
        // Convert.ToInt16 rounds to the nearest whole number instead of truncating, so 12.6 shows
        // as 13 percent.
        uiController.setRescuedVal(Convert.ToInt16(rescued));
        if(rescued>=100)
        {
            isGameCompleted=true;
            uiController.ShowLevelCompleteUI();
            GoogleAnalyticsV3 ga = FindObjectOfType(typeof(GoogleAnalyticsV3)) as GoogleAnalyticsV3;
            if (ga != null) 
            {
                ga.LogEvent(new EventHitBuilder().
                    SetEventCategory("LevelStatus").
                    SetEventAction("Completed").
                    SetEventLabel(string.Empty).
                    SetEventValue(Singleton<GameController>.Instance.SelectedLevel)
                    );
            }
        }
    }
    public void showTime()
    {
        uiController.setTime(getTimeString(remainingTime));
    }
    
    public void hideGameOverControls()
    {
        uiController.HideGameOverControls();
    }
    
    public void GameOver()
    {
        CancelInvoke("showTime");
        isGameOver = true;
        uiController.ShowGameOverUI();
        GoogleAnalyticsV3 ga = FindObjectOfType(typeof(GoogleAnalyticsV3)) as GoogleAnalyticsV3;
        if (ga != null) 
        {
            ga.LogEvent(new EventHitBuilder().
                SetEventCategory("LevelStatus").
                SetEventAction("Failed").
                SetEventLabel(string.Empty).
                SetEventValue(Singleton<GameController>.Instance.SelectedLevel)
                );
        }
    }
    void Update ()
    {
        if (!isGameStarted || isGameOver || isGameCompleted) 
            return;
        
        if(isGameStarted == true)
        {
            // remainingTime is only updated here, so showTime displays the value from the most
            // recent frame.
            elapsedTime = Time.time - startTime;
            remainingTime = totalTime - elapsedTime;
            if ( remainingTime <= 0 )
            {
                // The label is set to zero directly because remainingTime can be slightly below
                // zero here.
                uiController.setTime(getTimeString(0));
                GameOver();
            }
        }
	}
    
    string getTimeString(float t)
    {
        int seconds = Mathf.FloorToInt(t);
        string time=string.Empty;
        // Example: 125 seconds is 2 minutes and 5 seconds, padded to 02:05. 45 gives " 00:45" with
        // a leading space, and 7 gives " 00:07".
        if(seconds/60>0)
        {
            time= "0" +seconds/60+":"+seconds%60;
            if(seconds%60<10)
            {
                time= "0" +seconds/60+":0"+seconds%60;
            }
        }
        else
        {
            time= " 00:"+seconds;
            if(seconds<10)
            {
                time= " 00:0"+seconds;
            }
        }
        return time;
    }
}
