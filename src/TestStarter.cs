/*
 * Runs the menu start flow. MainMenuAnimation plays this object's animation once, ShowButton sets
 * Cam_Moved, and only then does OnGUI draw the play button. Pressing the button activates the car,
 * camera, mobile controls, game-complete object and GameManager, hides the menu car and
 * deactivates this object.
 */
using UnityEngine;

public class TestStarter : MonoBehaviour {
	
	public GUIStyle Play;
	public bool Cam_Moved;
	public GameObject MenuCar;
	public GameObject Car;
	public GameObject Cam;
	public GameObject MobileControl;
	public GameObject GameComplete;
	public GameObject GameManager;
	public GameObject CarSpawnPoint;
	
	float ScreenX = 1280;
	float ScreenY = 800;
	
	// Use this for initialization
	void Start () {
		Cam_Moved = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnGUI()
	{
		float RatioX = Screen.width / ScreenX;
		float RatioY = Screen.height / ScreenY;

		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(RatioX, RatioY, 1));
	
		if(Cam_Moved == true)
		{
			if(GUI.Button(new Rect(900,550,250,250),"",Play))
			{
				Car.SetActive(true);
				Cam.SetActive(true);
				MobileControl.SetActive(true);
				MenuCar.SetActive(false);
				GameComplete.SetActive(true);
                GameManager.SetActive(true);
			    // Deactivating this object stops OnGUI, so the button disappears.
			    gameObject.SetActive(false);
			}
		}
        
	}
	
	public void MainMenuAnimation()
	{
		animation.wrapMode = WrapMode.Once;
		animation.Play();
	}
	
	public void ShowButton()
	{
		Cam_Moved = true;
	}
}
