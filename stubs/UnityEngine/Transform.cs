// Stand-in for UnityEngine.Transform: position, scale and rotation angles of a GameObject and the
// tree of parents and children. Nothing is drawn, so world positions ignore rotation.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        Vector3 angles;

        // as the engine gives them back: each angle in [0, 360)
        public Vector3 localEulerAngles
        {
            get { return angles; }
            set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        static float Wrap(float angle)
        {
            angle %= 360f;
            return angle < 0f ? angle + 360f : angle;
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        internal Transform root
        {
            get { return parentTransform == null ? this : parentTransform.root; }
        }

        internal Vector3 lossyScale
        {
            get
            {
                Vector3 s = parentTransform == null ? Vector3.one : parentTransform.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }

        public Vector3 position
        {
            get
            {
                if (parentTransform == null)
                    return localPosition;
                Vector3 s = parentTransform.lossyScale;
                Vector3 p = parentTransform.position;
                return new Vector3(p.x + s.x * localPosition.x, p.y + s.y * localPosition.y, p.z + s.z * localPosition.z);
            }
            set { localPosition = ToLocal(parentTransform, value); }
        }

        static Vector3 ToLocal(Transform parent, Vector3 world)
        {
            if (parent == null)
                return world;
            Vector3 s = parent.lossyScale;
            Vector3 p = parent.position;
            return new Vector3(Div(world.x - p.x, s.x), Div(world.y - p.y, s.y), Div(world.z - p.z, s.z));
        }

        static float Div(float a, float b)
        {
            return b == 0f ? a : a / b;
        }

        internal void SetParent(Transform value, bool worldPositionStays)
        {
            if (value == parentTransform)
                return;
            bool was = gameObject.activeInHierarchy;
            Vector3 world = position;
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            parentTransform = value;
            if (value != null)
            {
                value.children.Add(this);
                gameObject.isAsset = value.gameObject.isAsset;
            }
            // Only localPosition is recomputed to keep the world position. Unity's SetParent with
            // worldPositionStays also changes local rotation and scale so that world rotation and
            // scale stay. Here localScale and localEulerAngles are kept, so lossyScale follows the
            // new parent.
            if (worldPositionStays)
                localPosition = ToLocal(value, world);
            Standin.Scene.ActiveChanged(gameObject, was);
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }

        // a name, or a path of names separated by '/'
        public Transform FindChild(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.children.Find(c => c.name == part);
                if (t == null)
                    return null;
            }
            return t;
        }

        public void Translate(Vector3 translation)
        {
            // The offset is added along world axes. Unity's Translate(Vector3) defaults to
            // Space.Self and moves along the object's own rotated axes.
            position = position + translation;
        }
    }
}
