/*
 * Manages the gameplay HUD. It hides the start controls until SceneController calls showControls,
 * shows the tutorial panels, and turns the fire button into the HeliController's isFireOn flag
 * along with the water sound. SceneController feeds it the time and rescued labels and asks it to
 * show the game over and level complete panels. Those panels, like the pause panel, are loaded
 * from Resources and placed under this object.
 */
using UnityEngine;

public class UIController : MonoBehaviour 
{   
    public UILabel gameTime;
    public UILabel rescuedPercentage;
    private HeliController controller;
    
    private float totalSprayedQuantity;
  
    public GameObject[] startControlls;
    public GameObject[] gameOverHideControls;
    public GameObject loading;
    public AudioClip water;
    public GameObject tut1;
    public GameObject tut2;
    public GameObject tutorialRoot;
    public GameObject easyTouch;
    void Start()
    {
        controller = FindObjectOfType(typeof(HeliController)) as HeliController;
        HideControls();
        
        int buyAdds = PlayerPrefs.GetInt("AddsBought", 0);
        
        if(buyAdds == 0 && Application.platform == RuntimePlatform.Android)
        {  
        }
    }
    public void ShowTutorial(int id)
    {
        // Touch input is off while a tutorial shows, and tutorial2pressed turns it back on.
        easyTouch.SetActive(false);
        tutorialRoot.SetActive(true);
        if(id == 1)
        {
            tut1.SetActive(true);
        }
        else
        {
            tut2.SetActive(true);
        }
    }
    
    
    public void tutorial1pressed()
    {
        tut1.SetActive(false);
        // Saving tut1 moves on to the second panel here and stops SceneController.showTut from
        // showing the first one again.
        PlayerPrefs.SetInt("tut1",1);
        tut2.SetActive(true);
    }
     public void tutorial2pressed()
    {
        tut2.SetActive(false);
        PlayerPrefs.SetInt("tut2",1);
        // Resumes the time that SceneController.showTut paused.
        Time.timeScale=1;
        easyTouch.SetActive(true);
        HideTut();
    }
    public void HideTut()
    {
        // After the root is destroyed, ShowTutorial has no panel to show in this scene.
        Destroy(tutorialRoot);
    }
    void Update () 
    {
        // Adds 0.02 per frame while firing, so the total depends on frame rate.
        if(controller.isFireOn==true)
        {
            totalSprayedQuantity+=.02f;
        }
	}
    public void FirePessed()
    {
        if (Constants.isSoundOn()) {
            audio.Play();
        }
        controller.isFireOn=true;
    }
    public void FireReleased()
    {
        if (Constants.isSoundOn()) {
            audio.Pause();
        }
        // The flag is read by HeliController. Releasing the button stops the spray and pauses this
        // object's audio.
        controller.isFireOn=false;
    }
    public void showLoading()
    {
        loading.SetActive(true);
        
    }
    public void hideLoading()
    {
        loading.SetActive(false);
    }
    public void showControls()
    {
        for(int i=0;i<startControlls.Length;i++)
        {
                startControlls[i].SetActive(true);
        }
    }
    
public void HideControls()
    {
        for(int i=0;i<startControlls.Length;i++)
        {
            startControlls[i].SetActive(false);
        }
    }
    
    public void HideGameOverControls()
    {
         for(int i=0;i<gameOverHideControls.Length;i++)
        {
            gameOverHideControls[i].SetActive(false);
        }
    }
    
    public void setRescuedVal(int rVal)
    {
        // For example, 42 becomes "42 %".
        rescuedPercentage.text = rVal.ToString() + " %";
    }
    
    public void setTime(string t)
    {
        gameTime.text = t;
    }  
    
    public void PauseClicked()
    {
        print("Pause click");
        ShowPauseUI();
    }
    
    public void ShowPauseUI()
    {
        int buyAdds = PlayerPrefs.GetInt("AddsBought", 0);
        
        if(buyAdds == 0 && Application.platform == RuntimePlatform.Android)
        {  
        }
        
        // Time is frozen before the pause panel appears. Nothing here sets it back, and the main
        // menu resets it to 1 in its Start.
        Time.timeScale=0;
        GameObject pause=(GameObject)Instantiate (Resources.Load("PauseUI"));
        pause.transform.parent=transform;
        pause.transform.localPosition=new Vector3(0,0,0);
        pause.transform.localScale=new Vector3(1,1,1);
       
    }
    public void ShowGameOverUI() 
    {
        GameObject gameOver=(GameObject)Instantiate (Resources.Load("GameOver"));
        // Reparenting keeps the world transform, so local position and scale are reset to place
        // the panel at this object's origin.
        gameOver.transform.parent=transform;
        gameOver.transform.localPosition=new Vector3(0,0,0);
        gameOver.transform.localScale=new Vector3(1,1,1);
    }
    
    public void ShowLevelCompleteUI() 
    {
        GameObject completed=(GameObject)Instantiate (Resources.Load("LevelComplete"));
        completed.transform.parent=transform;
        completed.transform.localPosition=new Vector3(0,0,0);
        completed.transform.localScale=new Vector3(1,1,1);
    }
}
