using UnityEngine;

public class BoundaryOverGame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Ends the game when the player enters. A GamePlayHandler must exist in the scene, or this
    /// throws.
    /// </summary>
    public void OnTriggerEnter(Collider Other)
    {
        if (Other.tag == "Player")
        {
            FindObjectOfType<GamePlayHandler>().GetComponent<GamePlayHandler>().GameOverMethod();
        }
    }
}
