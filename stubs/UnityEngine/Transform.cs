// Stand-in for Unity's Transform: position, parent and a rotation kept as Euler angles in degrees.
using System;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Transform parent;

        public Vector3 up
        {
            get
            {
                double x = eulerAngles.x * Math.PI / 180, y = eulerAngles.y * Math.PI / 180, z = eulerAngles.z * Math.PI / 180;
                return new Vector3((float)(Math.Cos(z) * Math.Sin(x) * Math.Sin(y) - Math.Sin(z) * Math.Cos(y)),
                    (float)(Math.Cos(z) * Math.Cos(x)),
                    (float)(Math.Sin(z) * Math.Sin(y) + Math.Cos(z) * Math.Sin(x) * Math.Cos(y)));
            }
        }

        public void Rotate(Vector3 eulers)
        {
            // Sums Euler angles; Unity composes a local rotation, which differs once several axes
            // turn.
            eulerAngles = eulerAngles + eulers;
        }

        public void LookAt(Transform target)
        {
            var d = target.position + position * -1;
            eulerAngles = new Vector3((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI),
                (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
        }
    }
}
