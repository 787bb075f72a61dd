using UnityEngine;

public class BallHit : MonoBehaviour
{
    /// Hit sound Audio;
    public GameObject HitSound;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Each player contact pushes this ball along its own local up axis and plays the hit sound. A
    /// Rigidbody is needed on this object.
    /// </summary>
    public void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Player")
        {
            this.gameObject.GetComponent<Rigidbody>().AddForce(transform.up*9);
            HitSound.GetComponent<AudioSource>().Play();
        }
    }
}
