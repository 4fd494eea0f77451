/*
 * Plays a crash sequence once AddForce is called. It pushes the rigidbody each frame, detaches the
 * rotor at 3 seconds, hides both rotors at 4, and ends the game through SceneController. Game over
 * comes 4.3 seconds after a hit on an object tagged Ground, or at 10 seconds at the latest,
 * whichever is first. The gameOver flag lets only the first call through.
 */
using UnityEngine;

public class RandomForce : MonoBehaviour 
{
    private float startTime;
    bool addForce = false;
    private bool gameOver = false;
    public GameObject rotor;
    public GameObject rotor2;
    public GameObject destroyerParticle;
    public GameObject fireParticle;
    public AudioClip blast;
    
    // Use this for initialization
	void Start () 
    {
	
	}
	
    void OnEnable()
    {
    }
    void AddForce()
    {
        addForce = true;
        startTime = Time.time;
        Invoke("removeRotor",3);
        Invoke("deleteRotor",4);
        Invoke("GameOver",10);
        Singleton<GameController>.Instance.sceneContoller.hideGameOverControls();
    }
    
    void removeRotor()
    {
        
        rotor.transform.parent = null;
        fireParticle.SetActive(true);
        destroyerParticle.SetActive(true);
    }
    
    void deleteRotor()
    {
        rotor.SetActive(false);
        rotor2.SetActive(false);

    }
    void Update () 
    {
        if(addForce==false)
            return;
        
        // Force is applied once per frame for up to 15 seconds, so the total push depends on frame
        // rate. A ground hit clears addForce and stops it sooner.
        if(Time.time-startTime < 15)
        {
            rigidbody.AddRelativeForce(5,-10,7);
        }
	}
    
    void OnCollisionEnter(Collision collision)
    {
        
     if(addForce==true)  
     {
        if (collision.gameObject.tag == "Ground")
        {
            audio.PlayOneShot(blast,0.4f);
            // Example: a ground hit at 2 seconds schedules game over at 6.3 seconds, and that call
            // cancels the pending 10 second one.
            Invoke("GameOver",4.3f);
            addForce=false;
        }
     }
    }
    void GameOver()
    {
        if(gameOver)
         return;
        gameOver=true;
        CancelInvoke("GameOver");

        Singleton<GameController>.Instance.sceneContoller.GameOver();
    }
}
