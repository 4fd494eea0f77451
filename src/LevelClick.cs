/*
 * Acts as a level button: it finds the scene's LevelUIController once in Awake, passes its levelNo
 * to it on click, and shows or hides its lock sprite on request.
 */
using UnityEngine;

public class LevelClick : MonoBehaviour {
	
public  int  levelNo;
	
	private LevelUIController  levelUIController;

	public UISprite lockImage;
	
	void Awake () 
	{
		levelUIController=GameObject.FindObjectOfType<LevelUIController>();
	}
	
	// Use this for initialization
	void Start () 
	{
		
	}

	
	public void hideLock()
	{	
		this.lockImage.enabled=false;
	}
	
	public void showLock()
	{
		this.lockImage.enabled=true;
	}
	
	
	public void ItemClick()
	{
		levelUIController.LevelClicked(levelNo);
	}
}
