/*
 * Each action sets Time.timeScale back to 1, then reloads the current scene, loads MainMenu, or
 * destroys this panel's object.
 */
using UnityEngine;

public class BaseUI : MonoBehaviour {
	
	public void Replay () {
		Time.timeScale=1;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void Home () {
		Time.timeScale=1;
		Application.LoadLevel("MainMenu");
	}
	
	public void Resume () {
		
		Time.timeScale=1;
		Destroy(this.gameObject);
	}
}
