// Stand-in for Unity's NavMeshAgent: keeps its destination.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public Vector3 destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
    }
}
