// Stand-in for Unity's MonoBehaviour: Awake once, OnEnable at each activation, Invoke by name.
namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        bool awoken;
        internal bool started;

        internal override void Enable()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            // There is no enabled flag here: Unity skips OnEnable for a disabled behaviour, but
            // this stub never does.
            Call("OnEnable");
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Time.time + time));
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return Engine.invokes.Exists(i => i.target == this && i.method == methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
