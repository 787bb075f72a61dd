using UnityEngine;

public class GameOverTrigger : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnTriggerEnter(Collider Other)
    {
        // There is no IsInvoking guard, so every entry schedules another GameOverMethod call 3 s
        // later.
        if (Other.tag == "CarTrigger")
        {
            Invoke("GameOverCall", 3f);
        }
        
    }
    public void GameOverCall()
    {
        FindObjectOfType<GamePlayHandler>().GetComponent<GamePlayHandler>().GameOverMethod();
    }
}
