// Stand-in for Unity's GameObject: name, tag, layer, active state, the component list and the
// name lookups. Placeholders (scene roots the start builds, Resources.Load prefabs and their
// copies) add a missing component asked by a single GetComponent, and Find creates missing names.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> mComponents = new List<Component>();
        internal bool mActive = true;
        internal bool mPlaceholder;
        internal bool mAsset;
        internal bool mKeep;
        internal bool mDestroying;
        private readonly Transform mTransform;

        /// <summary>
        /// Any string is accepted here, while Unity throws when a tag that is not defined in the
        /// project is assigned.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            mTransform = new Transform();
            mTransform.mGameObject = this;
            mComponents.Add(mTransform);
            Engine.sAll.Add(this);
        }

        public Transform transform
        {
            get { return mTransform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return mActive; }
        }

        public bool activeInHierarchy
        {
            get { return mActive && (mTransform.mParent == null || mTransform.mParent.gameObject.activeInHierarchy); }
        }

        // Prefab assets (Resources.Load) are not in the scene: no life cycle, not found by Find.
        internal bool IsAsset
        {
            get { return mTransform.root.gameObject.mAsset; }
        }

        // Active in the scene: its scripts run.
        internal bool IsLive
        {
            get { return !mDestroyed && activeInHierarchy && !IsAsset; }
        }

        public void SetActive(bool value)
        {
            if (mActive == value)
            {
                return;
            }
            bool was = IsLive;
            mActive = value;
            Engine.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(r.mType, false) == null)
                {
                    AddComponent(r.mType);
                }
            }
            Component c = AddComponentRaw(type);
            if (IsLive)
            {
                Engine.Wake(c);
            }
            return c;
        }

        internal Component AddComponentRaw(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.mGameObject = this;
            mComponents.Add(c);
            return c;
        }

        // A concrete component type that a placeholder can be given.
        private static bool CanAdd(Type type)
        {
            return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type != typeof(Transform);
        }

        internal Component GetComponent(Type type, bool add)
        {
            foreach (Component c in mComponents)
            {
                if (type.IsInstanceOfType(c) && !c.mDestroyed)
                {
                    return c;
                }
            }
            // Unity's GetComponent never adds a component; it returns null when none matches.
            return add && mPlaceholder && CanAdd(type) ? AddComponent(type) : null;
        }

        public Component GetComponent(Type type)
        {
            return GetComponent(type, true);
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T), true);
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            CollectComponents(typeof(T), list);
            return list.ToArray();
        }

        internal void CollectComponents(Type type, IList list)
        {
            foreach (Component c in mComponents)
            {
                if (type.IsInstanceOfType(c) && !c.mDestroyed)
                {
                    list.Add(c);
                }
            }
        }

        private Component FindInChildren(Type type)
        {
            if (!activeInHierarchy)
            {
                return null;
            }
            Component c = GetComponent(type, false);
            for (int i = 0; c == null && i < mTransform.mChildren.Count; i++)
            {
                c = mTransform.mChildren[i].gameObject.FindInChildren(type);
            }
            return c;
        }

        public T GetComponentInChildren<T>()
        {
            Component c = FindInChildren(typeof(T));
            // Unity's GetComponentInChildren never adds a component; it returns null when no
            // active object in the subtree has one.
            if (c == null && mPlaceholder && CanAdd(typeof(T)))
            {
                c = AddComponent(typeof(T));
            }
            return (T)(object)c;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            CollectInChildren(typeof(T), list, includeInactive);
            return list.ToArray();
        }

        private void CollectInChildren(Type type, IList list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            CollectComponents(type, list);
            foreach (Transform t in mTransform.mChildren.ToArray())
            {
                t.gameObject.CollectInChildren(type, list, includeInactive);
            }
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = mTransform; t != null; t = t.mParent)
            {
                Component c = t.gameObject.activeInHierarchy ? t.gameObject.GetComponent(typeof(T), false) : null;
                if (c != null)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        // Old shortcut properties.
        public Animation animation
        {
            get { return GetComponent<Animation>(); }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public Collider collider
        {
            get { return GetComponent<Collider>(); }
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Engine.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool any = false;
            for (Transform t = mTransform; t != null; t = t.mParent)
            {
                any |= Engine.Send(t.gameObject, methodName, value);
            }
            if (!any && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            var all = new List<Transform>();
            CollectInChildren(typeof(Transform), all, false);
            bool any = false;
            foreach (Transform t in all)
            {
                any |= Engine.Send(t.gameObject, methodName, value);
            }
            if (!any && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
            }
        }

        // Path "a/b/c": an active object named a anywhere in the scene ("/a" only at the top)
        // with the active descendant path b/c. A missing top name creates a root placeholder;
        // under a placeholder a missing child is created.
        public static GameObject Find(string name)
        {
            bool top = name.StartsWith("/");
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            string rest = slash < 0 ? null : path.Substring(slash + 1);
            bool exists = false;
            for (int pass = 0; pass < 2; pass++)
            {
                foreach (GameObject go in Engine.sAll.ToArray())
                {
                    if (go.mDestroyed || go.IsAsset || go.name != first || (top && go.mTransform.mParent != null))
                    {
                        continue;
                    }
                    exists = true;
                    if (!go.activeInHierarchy)
                    {
                        continue;
                    }
                    if (rest == null)
                    {
                        return go;
                    }
                    // First pass only looks; the second may create under a placeholder.
                    Transform t = pass == 0 ? go.mTransform.FindPath(rest, false) : go.mTransform.Find(rest);
                    if (t != null && t.gameObject.activeInHierarchy)
                    {
                        return t.gameObject;
                    }
                }
            }
            if (exists)
            {
                return null;
            }
            // Unity's GameObject.Find returns null when no active object matches instead of
            // creating one.
            GameObject root = Engine.CreatePlaceholder(first);
            return rest == null ? root : root.transform.Find(rest).gameObject;
        }
    }
}
