using UnityEngine;

public class BallPoints : MonoBehaviour
{
    /// <summary>
    /// This total is static and shared by every ball. Each ball's Start resets it to 0.
    /// </summary>
    public static int points;
    public GameObject point;
    // Start is called before the first frame update
    void Start()
    {
        points = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnCollisionEnter(Collision col)
    {
        // IsInvoking blocks repeat scoring during the 0.7 s display. PointShow then removes this
        // component, so each ball scores only once.
        if (col.gameObject.tag == "Player" && !IsInvoking("PointShow"))
        {
            points = points + 10;
            point.SetActive(true);
            Invoke("PointShow", 0.7f);
        }
    }
    public void PointShow()
    {
        point.SetActive(false);
        Destroy(GetComponent<BallPoints>());
        print("muBug");
        CancelInvoke("PointShow");
    }
}
