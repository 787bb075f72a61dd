// Stand-ins for Unity's physics: the host delivers triggers and collisions with SendMessage.
namespace UnityEngine
{
    public class Collider : Component
    {
    }

    public class Collision
    {
        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;

        public void AddForce(Vector3 force)
        {
            velocity = velocity + force;
        }
    }
}
