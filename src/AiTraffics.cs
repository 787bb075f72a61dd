using UnityEngine;

public class AiTraffics : MonoBehaviour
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
    /// Pauses the parent's spline movement while the player is inside this trigger and resumes it
    /// on exit. The parent needs a splineMove component.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            transform.parent.GetComponent<SWS.splineMove>().Pause(0);
        }
    }
    public void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            transform.parent.GetComponent<SWS.splineMove>().Resume();
        }
    }
    public void ResumeCar()
    {
        transform.parent.GetComponent<SWS.splineMove>().Resume();
    }
}
