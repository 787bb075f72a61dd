// Stand-in for the waypoint-movement asset's splineMove: only pausing and resuming; it keeps whether it moves.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public bool moving = true;

        public void Pause(float seconds = 0f)
        {
            moving = false;
            CancelInvoke("Resume");
            if (seconds > 0f)
            {
                Invoke("Resume", seconds);
            }
        }

        public void Resume()
        {
            moving = true;
        }
    }
}
