// Stand-in for the Unity player loop: the host steps frames, and native plug-ins queue messages here.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(string gameObject, string method, string message)> messages = new List<(string, string, string)>();

        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            // Checks only activeSelf; Unity also skips objects under an inactive parent and
            // disabled behaviours.
            var behaviours = GameObject.live.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            behaviours.ForEach(b => b.Call("Update"));
            foreach (var invoke in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
            {
                if (invokes.Remove(invoke))
                {
                    invoke.target.Call(invoke.method);
                }
            }
            var queued = messages.ToList();
            messages.Clear();
            queued.ForEach(m => GameObject.Find(m.gameObject)?.SendMessage(m.method, m.message));
        }

        public static void UnitySendMessage(string gameObject, string method, string message)
        {
            messages.Add((gameObject, method, message));
        }
    }
}
