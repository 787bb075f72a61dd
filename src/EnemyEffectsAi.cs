using UnityEngine;

public class EnemyEffectsAi : MonoBehaviour
{
    public AudioSource enemyAudio;
    public AudioClip scream;
    public AudioClip hitsound;
    public AudioClip slash;
    public AudioClip death;



    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// PlayOneShot layers clips on one source, so all three sounds play at once.
    /// </summary>
    public void OnRecieveHit()
    {
        enemyAudio.PlayOneShot(hitsound);
        enemyAudio.PlayOneShot(scream);
        enemyAudio.PlayOneShot(slash);
    }
    public void OnDieEnemy()
    {
        enemyAudio.PlayOneShot(death);
    }
}
