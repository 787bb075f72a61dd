/*
 * Moves a NavMesh enemy toward the object tagged Player and sets the Animator bools IsRun and
 * Fight by distance, finding the player again every frame. The ai field and its three setter
 * methods are separate from this loop, since Update never reads ai.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour
{
    UnityEngine.AI.NavMeshAgent agent;
    public Transform Target;
    public Animator EnemyAnim;
    public float playerDistance;
    bool Attack;
    public AIState ai;
    
   
    // Start is called before the first frame update
    void Start()
    {
        EnemyAnim = GetComponent<Animator>();
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        // If no object is tagged Player, accessing transform on the null result throws.
        Target = GameObject.FindGameObjectWithTag("Player").transform;
        playerDistance = Vector3.Distance(this.transform.position, Target.transform.position);
        // Attack still holds last frame's value. For example, at 0.5 units the previous frame set
        // Attack, so chasing stops and IsRun goes false.
        if (playerDistance < 50 && Attack == false)
        {
            agent.SetDestination(Target.position);
            this.transform.LookAt(Target);
            EnemyAnim.SetBool("IsRun", true);
        }
        else
        {
            EnemyAnim.SetBool("IsRun", false);
        }

        // Under 1 unit the enemy switches to fighting; at 1 unit or more, Attack and Fight are
        // cleared.
        if (playerDistance < 1f)
        {
            Attack = true;
            EnemyAnim.SetBool("IsRun", false);
            EnemyAnim.SetBool("Fight", true);
        }
        else
        {
            Attack = false;
            EnemyAnim.SetBool("Fight", false);
        }
       
    }
    public void Enemyidle()
    {
        ai = AIState.idle;
    }
    public void EnemyRun()
    {
        ai = AIState.Run;
    }
    public void EnemyAttack()
    {
        ai = AIState.attack;
    }
    public enum AIState
    {
        idle,
        Run,
        attack,
    }
    public void EnemyHit()
    {

    }
}
