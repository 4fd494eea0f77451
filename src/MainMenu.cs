/*
 * Draws the main menu with Unity's immediate-mode GUI on a 1280x800 layout scaled to the screen.
 * Background boxes use skin styles 13 and 14. Buttons use styles 0 to 12. The buttons are tested
 * in one if/else-if chain, so a click that returns true skips drawing the later buttons for that
 * pass. Start game hands control to the MissionSelection component on the same GameObject by
 * enabling it and disabling this one.
 */
using UnityEngine;

/// <summary>
/// Holds only layout constants and the skin, so the whole menu is rebuilt on every OnGUI call and
/// nothing carries over between frames.
/// </summary>
public class MainMenu : MonoBehaviour
{
	//Instantiation of variables to be used++++++++++++++
	private float ScreenX = 1280;
	/// <summary>
	/// Together with ScreenX, this fixes the units of every Rect below; the skin art is laid out
	/// against this size.
	/// </summary>
	private float ScreenY = 800;
	
	//Skin++++++++++++++++
	public GUISkin MainMenuSkin;
	
	//========Functions+++++++++++++++++++++++++++++++++++
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	/// <summary>
	/// Unity can call OnGUI several times per frame, once for layout and once for each event.
	/// GUI.Button both draws the button and returns true on the pass that handles its click.
	/// </summary>
	void OnGUI()
	{
		// For example, a 640x400 window gives rx = ry = 0.5, halving every rect.
		float rx = Screen.width / ScreenX;
		float ry = Screen.height / ScreenY;
		
		// Set before any GUI call, so everything drawn afterwards in this pass uses the scaled
		// coordinates.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
		
		//=========Design Boxes Initialization===========================
		//Boring white, but needed for consistent design(overlapping stuff)
		GUI.Box(new Rect(0,140,(160),(400)), "", MainMenuSkin.customStyles[13]);
		GUI.Box(new Rect(0,0,(0),(0)), "", MainMenuSkin.customStyles[14]);
		
		
		//=========Button Initialization=================================
		
		//========START GAME==============================
		if(GUI.Button(new Rect(870, 580, (260),(130)), "", MainMenuSkin.customStyles[0]))
		{
			// MissionSelection and MainMenu live on the same GameObject. Turning this one off
			// stops its OnGUI, so only the mission screen draws from then on.
			gameObject.GetComponent<MissionSelection>().enabled = true;
			gameObject.GetComponent<MainMenu>().enabled = false;
		}
		//========TUTORIAL================================
		else if(GUI.Button(new Rect(630, 580, (260),(130)), "", MainMenuSkin.customStyles[1]))
		{
			
		}
		
		//==========ALTERNATIVE GAME MODES==================
		else if(GUI.Button(new Rect(390, 580, (260),(130)), "", MainMenuSkin.customStyles[2]))
		{
		
		}
		
		//========CONFIGURATION==============================
		else if(GUI.Button(new Rect(150, 580, (260),(130)), "", MainMenuSkin.customStyles[3]))
		{
		
		}
		
		//========PLAYER STATISTICS==========================
		else if(GUI.Button(new Rect(0, 0, (180), (70)), "", MainMenuSkin.customStyles[4]))
		{
		
		}
		
		//========SHOP=======================================
		else if(GUI.Button(new Rect(180, 0, (280), (70)), "", MainMenuSkin.customStyles[5]))
		{
		
		}
		
		//========HELP=======================================
		else if(GUI.Button(new Rect(520, 0, (70), (70)), "", MainMenuSkin.customStyles[6]))
		{
		
		}
		
		//========EDIT SHIP==================================
		else if(GUI.Button(new Rect(640, 0, (70), (70)), "", MainMenuSkin.customStyles[7]))
		{
		
		}
		
		//========Heart======================================
		else if(GUI.Button(new Rect(750, 0, (70), (70)), "", MainMenuSkin.customStyles[8]))
		{
		
		}
		
		//========Quit game===========================================
		else if(GUI.Button(new Rect(1080, 0, (180), (70)), "", MainMenuSkin.customStyles[9]))
		{
			
		}
		
		//=========Studio Logo========================================
		
		else if(GUI.Button(new Rect(12, 200, (135), (110)), "", MainMenuSkin.customStyles[10]))
		{
		}
		//=========Unity Logo=========================================
		else if(GUI.Button(new Rect(12, 310, (135), (110)), "", MainMenuSkin.customStyles[11]))
		{
		}
		//=========Partner Logo=======================================
		else if(GUI.Button(new Rect(12, 420, (135), (110)), "", MainMenuSkin.customStyles[12]))
		{
		}
	}
	
}
