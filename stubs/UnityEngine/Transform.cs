// A stand-in for the Unity engine, written from what src/ calls: where an object is, what it is
// parented to, its scale and how LookAt turned it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 localPosition;

        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>Degrees about x (pitch) and y (yaw); LookAt sets them.</summary>
        public Vector3 localEulerAngles;

        /// <summary>In the world; a child keeps its offset from its parent as the parent moves.</summary>
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                if (!ReferenceEquals(parentTransform, null))
                    parentTransform.children.Remove(this);
                parentTransform = value;
                if (!ReferenceEquals(value, null))
                    value.children.Add(this);
                position = world;
            }
        }

        public void LookAt(Transform target)
        {
            Vector3 direction = target.position - position;
            if (direction.magnitude == 0)
                return;
            localEulerAngles = new Vector3(
                -MathF.Asin(direction.y / direction.magnitude) * 180 / MathF.PI,
                MathF.Atan2(direction.x, direction.z) * 180 / MathF.PI, 0);
        }

        /// <summary>The turned axes: 0 right, 1 up, 2 forward.</summary>
        internal Vector3 Axis(int index)
        {
            float pitch = localEulerAngles.x * MathF.PI / 180, yaw = localEulerAngles.y * MathF.PI / 180;
            Vector3 forward = new Vector3(MathF.Sin(yaw) * MathF.Cos(pitch), -MathF.Sin(pitch), MathF.Cos(yaw) * MathF.Cos(pitch));
            Vector3 right = new Vector3(MathF.Cos(yaw), 0, -MathF.Sin(yaw));
            return index == 0 ? right : index == 2 ? forward : Vector3.Cross(forward, right);
        }

        internal void CopyFrom(Transform source, Transform newParent)
        {
            parentTransform = newParent;
            if (newParent != null)
                newParent.children.Add(this);
            localPosition = source.localPosition;
            localScale = source.localScale;
            localEulerAngles = source.localEulerAngles;
        }
    }
}
