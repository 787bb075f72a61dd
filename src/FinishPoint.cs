using UnityEngine;

public class FinishPoint : MonoBehaviour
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
        // IsInvoking stops repeat entries during the 3 s delay from scheduling a second
        // completion.
        if (Other.tag == "Player" && !IsInvoking("GameComplt"))
        {
            Invoke("GameComplt", 3f);
        }
    }
    public void GameComplt()
    {
        FindObjectOfType<GamePlayHandler>().GetComponent<GamePlayHandler>().GameCompleteMethod();
        // Making the player's Rigidbody kinematic stops all further physics movement after
        // completion.
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;
    }
}
