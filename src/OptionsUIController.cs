/*
 * Runs the settings panel. It loads the saved sensitivity into the slider, shows the tilt or touch
 * control choice, and sets the music and sound buttons from saved prefs. Toggles write back
 * through Constants and PlayerPrefs. The music toggle also stops or starts the main menu's
 * AudioSource and the AudioSource on the object named Music. The panel expects a
 * MainMenuUiController in the scene and takes its AudioSource in Start.
 */
using UnityEngine;

public class OptionsUIController : MonoBehaviour 
{
    public UISprite Music;
    public UISprite Sound;    
    
    public UISlider slider;
    
    public AudioClip clickClip;
    
    private AudioSource source;
    public GameObject Tilt;
    public GameObject Touch;
    void Awake()
    {
        // The slider's own value is the default, so with no saved sensitivity it keeps the value
        // it was built with.
        slider.sliderValue = PlayerPrefs.GetFloat("sensitivity", slider.sliderValue);
    }
    
    void Start()
    {
        // A Tilt value of 0, which is also what a missing key reads as, shows the touch option,
        // and 1 shows tilt. Any other value leaves both objects as they were.
        if (PlayerPrefs.GetInt("Tilt") == 0)
        {
            Tilt.SetActive(false);
            Touch.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Tilt") == 1)
        {
            Tilt.SetActive(true);
            Touch.SetActive(false);
        }
        source = FindObjectOfType<MainMenuUiController>().GetComponent<AudioSource>();
        setBtns();
    }    
    void setBtns()
    {
        // A missing key is written as 0 and shown as on, and MusicClicked stores 1 when turning
        // music off. So the code treats 0 as on and 1 as off, and the sound block follows the same
        // rule.
        if (!PlayerPrefs.HasKey("music"))
        {    
            PlayerPrefs.SetInt("music",0);
            Music.spriteName = "btn_on";
        }
        else if (Constants.isMusicOn() == false)
        {
           Music.spriteName = "btn_off";
        }
        else
        {
            Music.spriteName = "btn_on";    
        }
        if (!PlayerPrefs.HasKey("sound"))
        {    
            PlayerPrefs.SetInt("sound",0);
            Sound.spriteName = "btn_on";
        }
        else if (Constants.isSoundOn() == false)
        {
                Sound.spriteName = "btn_off";
        }
        else
        {
            Sound.spriteName = "btn_on";    
        }
    }
    
     public void MusicClicked()
     {
        if (Constants.isMusicOn())
        {
            Music.spriteName = "btn_off";
            Constants.setMusic(1);
            source.Stop();
            // The Music object is found by name here, while the main menu looks it up by tag.
            GameObject.Find("Music").GetComponent<AudioSource>().enabled = false;
        }
        else
        {
            Music.spriteName = "btn_on";
            Constants.setMusic(0);
            source.Play();
            GameObject.Find("Music").GetComponent<AudioSource>().enabled = true;
            GameObject.Find("Music").audio.Play();
        }
      }
      public void SoundClicked()
      {
        if (Constants.isSoundOn())
          {
                Sound.spriteName = "btn_off";
                Constants.setSound(1);
          }
        else
        {
                Sound.spriteName = "btn_on";
                Constants.setSound(0);
        }
      }
      
    public void OnSliderChange()
    {
      PlayerPrefs.SetFloat("sensitivity",slider.sliderValue);
    }
    
    public void BackPressed()
    {
        if (Constants.isSoundOn()) {
            audio.PlayOneShot(clickClip);
        }
        // The 0.1 second delay lets the click start before the panel is destroyed.
        Destroy(gameObject,0.1f);
        Resources.UnloadUnusedAssets ();
    }
    public void Arrow_Clicked()
    {
        // Flips the Tilt pref between 0 and 1 and swaps the shown objects. An unset pref reads as
        // 0, so the first click switches to tilt.
        if (PlayerPrefs.GetInt("Tilt") == 1)
        {
            Tilt.SetActive(false);
            Touch.SetActive(true);
            PlayerPrefs.SetInt("Tilt", 0);

        }
        else if (PlayerPrefs.GetInt("Tilt") == 0)
        {
            Tilt.SetActive(true);
            Touch.SetActive(false);
                        PlayerPrefs.SetInt("Tilt", 1);

        }
    }
}
