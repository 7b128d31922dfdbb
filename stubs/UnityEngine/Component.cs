// Stand-in for UnityEngine.Component and UnityEngine.Behaviour: a part of a GameObject, and a
// part that can be enabled and disabled.
namespace UnityEngine
{
    public class Component : Object
    {
        readonly GameObject owner;

        // components are made only by GameObject.AddComponent, which names their owner here
        public Component()
        {
            owner = Standin.Scene.constructing;
        }

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public string tag
        {
            get { return owner.tagName; }
            set { owner.tagName = value; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return owner.tagName == tag;
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            owner.SendMessage(methodName, value, options);
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledState = true;

        public bool enabled
        {
            get { return enabledState; }
            set
            {
                if (enabledState == value)
                    return;
                enabledState = value;
                Standin.Scene.EnabledChanged(this);
            }
        }
    }
}
