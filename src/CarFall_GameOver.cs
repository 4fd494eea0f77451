using UnityEngine;

/// <summary>
/// On the scene's "GameOverCollider": ends the race the way GameManager.GameOver does when the
/// fuel runs out.
/// </summary>
public class CarFall_GameOver : MonoBehaviour {
	
	public GameObject GameOver_Dialouge;
	private bool Over;
	
	/// <summary>
	/// The car body and the pedals are only active once the race runs, so everything is looked up
	/// here. The race ends once: a second cone of the same crash changes nothing.
	/// </summary>
	public void Cone_GameOver()
	{
		if(Over)
			return;
		Over=true;
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioListener>().enabled=false;
		Time.timeScale=0;
		GameObject.FindGameObjectWithTag("Player").GetComponent<CarControllerV2>().enabled=false;
		GameObject.Find("GasPedal").guiTexture.enabled=false;
		GameObject.Find("HandBrake").guiTexture.enabled=false;
		GameObject.Find("InGame_GUI").SetActive(false);
		GameOver_Dialouge.SetActive(true);
	}
}
