/*
 * Handles the quit dialog: Yes quits the application, and No destroys the dialog and asks Unity to
 * unload unused assets.
 */
using UnityEngine;

public class QuitUIController:MonoBehaviour {
    public AudioClip clickClip;
    
    // Use this for initialization
	void Start () {
	
	}
	
    public void YesPressed()
    {
        Application.Quit();
    }
    public void NoPressed()
    {
       Destroy(this.gameObject);
       Resources.UnloadUnusedAssets();

    }
    
}
