/*
 * Failure screen drawn with immediate-mode GUI: it disables the main camera's audio listener on
 * start and offers buttons that return to scene 0 or reload the current scene.
 */
using UnityEngine;

public class Game_Failed : MonoBehaviour {
	
	
	public GUIStyle Bg;
	public GUIStyle Restart;
	public GUIStyle MainMenu;
	public GameObject Cam;
	float ScreenX=1280;
	float ScreenY=800;
		
	// Use this for initialization
	void Start ()
	{Cam=GameObject.FindGameObjectWithTag("MainCamera");
		Cam.GetComponent<AudioListener>().enabled=false;
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnGUI ()
	{float scalex=Screen.width/ScreenX;
			float scaley=Screen.height/ScreenY;
			GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(scalex,scaley, 1)); 
	
		GUI.Box(new Rect(300,180,740,460),string.Empty,Bg);					
	
		if(GUI.Button(new Rect (400,480,260,100),string.Empty,MainMenu))
		{
			Time.timeScale=1;
			Application.LoadLevel (0);
			
		}
		  else if(GUI.Button(new Rect (680,480,260,100),string.Empty,Restart))
		{
			Time.timeScale=1;
			Application.LoadLevel (Application.loadedLevel);

		}
	}
}
