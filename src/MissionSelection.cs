/*
 * Draws the mission picker with Unity's immediate-mode GUI on a 1280x800 layout scaled to the
 * screen. The first mission is always clickable and opens the Level_Selection component on the
 * same GameObject. Missions 2 and 3 are buttons only when the PlayerPrefs keys "Mission2" and
 * "Mission3" equal 1; otherwise they are drawn as lock boxes. Start writes 0 to both keys, so they
 * read as locked unless something sets them to 1 afterwards. The back button returns to MainMenu
 * by swapping which component is enabled.
 */
using UnityEngine;

public class MissionSelection : MonoBehaviour 
{
	private float ScreenX = 1280;
	private float ScreenY = 800;
	
	/// <summary>
	/// X position of the third mission's lock box, chosen every frame from whether mission 2 is
	/// unlocked.
	/// </summary>
	private float lock_x;
	/// <summary>
	/// X position of the third mission's 150x150 overlay, always 80 to the right of lock_x.
	/// </summary>
	private float mission3_x;
	
	/// <summary>
	/// Set in Start to 400x500, the same size as the first mission button.
	/// </summary>
	private float SecondMissionWidth;
	private float ThirdMissionWidth;
	private float SecondMissionHeight;
	private float ThirdMissionHeight;
	
	//Skin++++++++++++++++
	public GUISkin MissionSelectionSkin;
	
	// Use this for initialization
	void Start () 
	{
		SecondMissionWidth = 400;
		ThirdMissionWidth = 400;
		SecondMissionHeight = 500;
		ThirdMissionHeight = 500;
		
		PlayerPrefs.SetInt("Mission2", 0);
		PlayerPrefs.SetInt("Mission3", 0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnGUI()
	{
		float rx = Screen.width / ScreenX;
		float ry = Screen.height / ScreenY;
		
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
		
		// Drawn before the buttons so they render on top of it.
		GUI.Box(new Rect(0,140,(160),(400)), "", MissionSelectionSkin.customStyles[8]);
		
		//=============Castle Moisy======================================
		if(GUI.Button(new Rect(80,160,(400),(500)), "", MissionSelectionSkin.customStyles[0]))
		{
			// Hands control to the level grid; this component's OnGUI stops running once disabled.
			gameObject.GetComponent<Level_Selection>().enabled = true;
			gameObject.GetComponent<MissionSelection>().enabled = false;
		}
		//=============Pirates Leap======================================
		if(PlayerPrefs.GetInt("Mission2") == 1)
		{
		    if(GUI.Button(new Rect(440,160,(SecondMissionWidth),(SecondMissionHeight)), "", MissionSelectionSkin.customStyles[1]))
				{}
		}
		else
		{
			GUI.Box(new Rect(470,170,(300),(400)), "", MissionSelectionSkin.customStyles[3]);
			GUI.Box(new Rect(555,280,(150),(150)), "", MissionSelectionSkin.customStyles[5]);
		}
		//=============Terror in the woods======================================
		if(PlayerPrefs.GetInt("Mission3") == 1)
		{
		    if(GUI.Button(new Rect(800,160,(ThirdMissionWidth),(ThirdMissionHeight)), "", MissionSelectionSkin.customStyles[2]))
				{}
		}
		else
		{
			// When mission 2 is unlocked, its 400-wide button spans x 440-840, so the third
			// mission's lock moves right to 820 with its overlay at 900. When mission 2 is locked,
			// its box ends at 770, and the third sits at 760 and 840.
			if(PlayerPrefs.GetInt("Mission2") == 1)
			{
				lock_x = 820;
				mission3_x = 900;
			}
			else
			{
				lock_x = 760;
				mission3_x = 840;
			}
			GUI.Box(new Rect(lock_x,170,(300),(400)), "", MissionSelectionSkin.customStyles[4]);
			GUI.Box(new Rect(mission3_x,280,(150),(150)), "", MissionSelectionSkin.customStyles[5]);
		}
		
		
		//========BACK TO HOMESCREEN==========================
		if(GUI.Button(new Rect(0, 0, (180), (70)), "", MissionSelectionSkin.customStyles[6]))
		{
			// Enabling MainMenu and disabling this component returns the screen to the main menu
			// on the next GUI pass.
			gameObject.GetComponent<MainMenu>().enabled = true;
			gameObject.GetComponent<MissionSelection>().enabled = false;
		}
		
		//========Quit game===========================================
		else if(GUI.Button(new Rect(1100, 0, (180), (70)), "", MissionSelectionSkin.customStyles[7]))
		{
			
		}
	}
}
