/*
 * On start it unlocks the next stage, shows a bonus of 500 per level and the remaining time
 * rounded to a short, and saves their sum as totalPoints. Next raises SelectedLevel and reloads
 * the scene.
 */
using UnityEngine;
using System;

public class LevelCompleteUi : BaseUI {
	
	public UILabel bonus;
	public UILabel timeBonus;
	// Use this for initialization
	void Start () 
	{		
		Singleton<GameController>.Instance.UnlockNextStage();
		
		bonus.text=""+Singleton<GameController>.Instance.SelectedLevel*500;
		timeBonus.text=""+Convert.ToInt16(Singleton<GameController>.Instance.sceneContoller.remainingTime);
		
		int totalBonus=Singleton<GameController>.Instance.SelectedLevel*500 + Convert.ToInt16(Singleton<GameController>.Instance.sceneContoller.remainingTime);
		
		PlayerPrefs.SetInt("totalPoints",totalBonus);
	}

	
	public void NextPressed()
	{
		Singleton<GameController>.Instance.SelectedLevel++;
		Replay();
	}
}
