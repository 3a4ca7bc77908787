// Stand-ins for Unity's Component (a part of a GameObject, with the GameObject's lookups and the
// old shortcut properties) and Behaviour (a component that can be enabled and disabled).
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject mGameObject;
        // Life-cycle state: Awake called, Start called, OnEnable called (and no OnDisable since).
        internal bool mAwoken;
        internal bool mStarted;
        internal bool mLive;

        public GameObject gameObject
        {
            get { return mGameObject; }
        }

        public Transform transform
        {
            get { return mGameObject.transform; }
        }

        public override string name
        {
            get { return mGameObject.name; }
            set { mGameObject.name = value; }
        }

        public string tag
        {
            get { return mGameObject.tag; }
            set { mGameObject.tag = value; }
        }

        // Enabled for the life cycle: a Behaviour's flag, always for other components.
        internal bool IsEnabled
        {
            get { return !(this is Behaviour b) || b.enabled; }
        }

        public Component GetComponent(Type type)
        {
            return mGameObject.GetComponent(type);
        }

        public T GetComponent<T>()
        {
            return mGameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return mGameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return mGameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return mGameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return mGameObject.GetComponentInParent<T>();
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            mGameObject.SendMessage(methodName, value, options);
        }

        // Old shortcut properties.
        public Animation animation
        {
            get { return mGameObject.animation; }
        }

        public Renderer renderer
        {
            get { return mGameObject.renderer; }
        }

        public Collider collider
        {
            get { return mGameObject.collider; }
        }
    }

    public class Behaviour : Component
    {
        private bool mEnabled = true;

        public bool enabled
        {
            get { return mEnabled; }
            set
            {
                if (mEnabled == value)
                {
                    return;
                }
                mEnabled = value;
                if (mAwoken && mGameObject.IsLive)
                {
                    if (value)
                    {
                        Engine.Enable(this);
                    }
                    else
                    {
                        Engine.Disable(this);
                    }
                }
            }
        }

        internal bool EnabledRaw
        {
            get { return mEnabled; }
            set { mEnabled = value; }
        }
    }
}
