/*
 * Draws a ten-level picker with Unity's immediate-mode GUI, laid out on a 1280x800 design canvas
 * that is scaled to the real screen. Levels up to the unlocked count are live buttons. Picking one
 * saves its number under "LevelNo" in PlayerPrefs and loads build scene 1. Higher levels are drawn
 * as locked boxes. The back button hands control to the MissionSelection component on the same
 * GameObject, so both components must be attached together.
 */
using UnityEngine;

public class Level_Selection : MonoBehaviour 
{
	
	/// <summary>
	/// Design resolution that every Rect below is written in; OnGUI divides the real screen size by
	/// these values.
	/// </summary>
	private float ScreenX = 1280;
	private float ScreenY = 800;
	
	/// <summary>
	/// Highest selectable level; any num above it is drawn locked. Start overwrites it from
	/// PlayerPrefs.
	/// </summary>
	private int UnlockedLevels = 1;
	
	private float lock_x;
	private float mission3_x;
	
	private int num;
	/// <summary>
	/// Carried across loop iterations, because each button's x is the previous x plus 220.
	/// </summary>
	private float LevelButton_X;
	private float LevelButton_Y;
	
	//Skin++++++++++++++++
	public GUISkin LevelSelectionSkin;
	
	
	// Use this for initialization
	void Start () 
	{
		PlayerPrefs.SetInt("Mission1_Levels", 10);
		num = PlayerPrefs.GetInt("Mission1_Levels");
		
		// Level 1 is open when the key has never been saved.
		UnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels", 1);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnGUI()
	{
		// For example, a 1920x1080 screen gives rx = 1.5 and ry = 1.35.
		float rx = Screen.width / ScreenX;
		float ry = Screen.height / ScreenY;
		
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
		
		GUI.Box(new Rect(0,140,(160),(400)), "", LevelSelectionSkin.customStyles[0]);
		
		// Levels 1-5 form the top row at y 200 and levels 6-10 the bottom row at y 440. Each row
		// runs x 60, 280, 500, 720, 940.
		for(num = 1; num <= 10; num++)
		{
				if(num == 1)
				    LevelButton_X = 60;
			    else if(num >= 2)
			    	if(num <= 5)
			        	LevelButton_X += 220;
			    if(num >= 6)
				{
					if(num == 6)
					    LevelButton_X = 60;
				    else
				        LevelButton_X += 220;
				    LevelButton_Y = 440;
				}
				else
					LevelButton_Y = 200;
			// With UnlockedLevels = 3, levels 4 to 10 fall through to the locked boxes.
			if(num <= UnlockedLevels)
			{
			    if(GUI.Button(new Rect(LevelButton_X, LevelButton_Y, (200), (200)),"" + num.ToString(), LevelSelectionSkin.customStyles[1]))
				{
					switch(num)
				    {
					    case 1:
						    PlayerPrefs.SetInt("LevelNo", 1);
				            break;
						case 2:
						    PlayerPrefs.SetInt("LevelNo", 2);
						    break;
						case 3:
						    PlayerPrefs.SetInt("LevelNo", 3);
						    break;
						case 4:
						    PlayerPrefs.SetInt("LevelNo", 4);
						    break;
						case 5:
						    PlayerPrefs.SetInt("LevelNo", 5);
						    break;
						case 6:
						    PlayerPrefs.SetInt("LevelNo", 6);
						    break;
						case 7:
						    PlayerPrefs.SetInt("LevelNo", 7);
						    break;
						case 8:
						    PlayerPrefs.SetInt("LevelNo", 8);
						    break;
						case 9:
						    PlayerPrefs.SetInt("LevelNo", 9);
						    break;
						case 10:
						    PlayerPrefs.SetInt("LevelNo", 10);
						    break;
				    }
					// Runs only after "LevelNo" is written, so the stored value is in PlayerPrefs
					// before scene 1 starts.
					Application.LoadLevel(1);
				}
			}
			else
			{
				GUI.Box(new Rect(LevelButton_X, LevelButton_Y, (200), (200)), "", LevelSelectionSkin.customStyles[4]);
				// A 100x100 lock box at the top-left corner of the 200x200 slot.
				GUI.Box(new Rect(LevelButton_X, LevelButton_Y, (100), (100)), "", LevelSelectionSkin.customStyles[5]);
			}
	    }
		
		//========BACK TO HOMESCREEN/Mission Selection================
		if(GUI.Button(new Rect(0, 0, (180), (70)), "", LevelSelectionSkin.customStyles[2]))
		{
			// Enabling MissionSelection and disabling this component makes the next GUI pass draw
			// only the mission screen.
			gameObject.GetComponent<MissionSelection>().enabled = true;
			gameObject.GetComponent<Level_Selection>().enabled = false;
		}
		
		//========Quit game===========================================
		else if(GUI.Button(new Rect(1100, 0, (180), (70)), "", LevelSelectionSkin.customStyles[3]))
		{
			
		}
		
	}
	
}
