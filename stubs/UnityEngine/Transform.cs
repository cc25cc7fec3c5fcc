// Stands in for the Unity engine (not rebuilt here): place, rotation about z and hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        Vector3 euler;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        /// <summary>
        /// This keeps localPosition and the local angle, so the world place moves; in Unity,
        /// SetParent(parent) and the parent setter keep the world position.
        /// </summary>
        public void SetParent(Transform value)
        {
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            parentTransform = value;
            if (value != null)
                value.children.Add(this);
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Angles read back in 0 to 360.
        /// </summary>
        public Vector3 localEulerAngles
        {
            get { return new Vector3(Mathf.Repeat(euler.x, 360), Mathf.Repeat(euler.y, 360), Mathf.Repeat(euler.z, 360)); }
            set { euler = value; }
        }

        public Vector3 eulerAngles
        {
            get
            {
                var e = localEulerAngles;
                return new Vector3(e.x, e.y, Mathf.Repeat(e.z + ParentAngle(), 360));
            }
            set { euler = new Vector3(value.x, value.y, value.z - ParentAngle()); }
        }

        /// <summary>
        /// World position; on a screen-space canvas it is in screen pixels.
        /// </summary>
        public Vector3 position
        {
            // No scale is applied here, unlike Unity, and only the z rotation counts.
            get { return parent == null ? localPosition : parent.position + Rotate(localPosition, ParentAngle()); }
            set { localPosition = parent == null ? value : Rotate(value - parent.position, -ParentAngle()); }
        }

        public Vector3 up
        {
            get { return Rotate(new Vector3(0, 1, 0), eulerAngles.z); }
            set { eulerAngles = new Vector3(0, 0, Mathf.Atan2(-value.x, value.y) * Mathf.Rad2Deg); }
        }

        public Vector3 right
        {
            get { return Rotate(new Vector3(1, 0, 0), eulerAngles.z); }
            set { eulerAngles = new Vector3(0, 0, Mathf.Atan2(value.y, value.x) * Mathf.Rad2Deg); }
        }

        float ParentAngle()
        {
            return parent == null ? 0 : parent.eulerAngles.z;
        }

        internal static Vector3 Rotate(Vector3 v, float degrees)
        {
            float r = degrees * Mathf.Deg2Rad;
            float c = (float)System.Math.Cos(r), s = (float)System.Math.Sin(r);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }
    }
}
