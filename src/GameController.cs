using UnityEngine;

/// <summary>
/// Holds, for the whole run, the mission and level chosen in the menus, the running mission's
/// SceneController and the player's progress. SelectedLevel counts over all missions: mission 2's
/// first level is 11.
/// </summary>
public class GameController : Singleton<GameController> {
	
	public SceneController sceneContoller;
	public int SelectedMission=1;
	public int SelectedLevel=1;
	public int videoWatchedCount;
	
	/// <summary>
	/// The furthest level reached, kept by Game_Completed as "CurrentLevel".
	/// </summary>
	public int getUnlockedLevels()
	{
		return PlayerPrefs.GetInt("CurrentLevel",1);
	}
	
	/// <summary>
	/// Ten levels a mission: levels 1-10 give 1, 11-20 give 2, 21-30 give 3.
	/// </summary>
	public int getUnlockedMissions()
	{
		return (getUnlockedLevels()-1)/10+1;
	}
	
	/// <summary>
	/// Opens the next level when the level just completed is the furthest reached; a replay opens
	/// nothing.
	/// </summary>
	public void UnlockNextStage()
	{
		if(SelectedLevel==getUnlockedLevels())
		{
			PlayerPrefs.SetInt("CurrentLevel",SelectedLevel+1);
		}
	}
}
