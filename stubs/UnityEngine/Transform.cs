// Stand-in for the Unity engine: transforms without rotation of children.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        private Vector3 eulerAngles;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        [field: NonSerialized]
        public Transform parent { get; private set; }

        public Vector3 position
        {
            // Sums the parents' local positions only, while Unity's world position also applies
            // each parent's scale.
            get { return parent == null ? localPosition : parent.position + localPosition; }
        }

        // Углы читаются в диапазоне 0..360
        public Vector3 localEulerAngles
        {
            get { return new Vector3(Wrap(eulerAngles.x), Wrap(eulerAngles.y), Wrap(eulerAngles.z)); }
            set { eulerAngles = value; }
        }

        public Vector3 forward
        {
            get
            {
                // Only the local yaw is used, while Unity's forward is a world direction that also
                // follows pitch.
                float yaw = localEulerAngles.y * Mathf.Deg2Rad;
                return new Vector3(Mathf.Sin(yaw), 0, Mathf.Cos(yaw));
            }
        }

        public void SetParent(Transform parent)
        {
            if (this.parent != null)
            {
                this.parent.children.Remove(this);
            }
            this.parent = parent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return children.GetEnumerator();
        }

        private static float Wrap(float angle)
        {
            return (angle % 360 + 360) % 360;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta;

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Rect rect
        {
            get { return new Rect { width = sizeDelta.x, height = sizeDelta.y }; }
        }
    }
}
