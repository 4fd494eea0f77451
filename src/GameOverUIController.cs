using UnityEngine;

/// <summary>
/// Replay, Home and Resume all come from BaseUI.
/// </summary>
public class GameOverUIController : BaseUI {
	
	// Use this for initialization
	void Start () {
	
	}	
}
