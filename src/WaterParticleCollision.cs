/*
 * Forwards water particle hits to the level: each particle collision with an object tagged
 * particle counts once toward the rescued percentage.
 */
using UnityEngine;

public class WaterParticleCollision : MonoBehaviour 
{
    public SceneController cont;
    // Use this for initialization
    void Start()
    {
        // Cached once in Start; SceneController has already registered itself in its Awake.
        cont = Singleton<GameController>.Instance.sceneContoller;
    }
    void OnParticleCollision(GameObject other)
    {
        if(other.tag.Equals("particle"))
        {
            Debug.Log("collided fire");
            cont.incrementRescued();
        }
    }
}
