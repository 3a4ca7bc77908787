// Stand-in for Unity's Object: the base of every engine object and asset. A destroyed object
// compares equal to null and is false as a bool. Destroy is done at the end of the frame,
// DestroyImmediate at once; Instantiate deep-copies a GameObject (see Engine.Clone).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private string mName;
        internal bool mDestroyed;

        public virtual string name
        {
            get { return mName; }
            set { mName = value; }
        }

        internal static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.mDestroyed;
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Equals compares references only, so a destroyed object is not Equals(null) here, unlike
        /// ==. Unity's Equals treats a destroyed object as null.
        /// </summary>
        public override bool Equals(object o)
        {
            return base.Equals(o);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        internal Object CloneAsset()
        {
            Object copy = (Object)MemberwiseClone();
            copy.name = name + "(Clone)";
            return copy;
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj))
            {
                Engine.sPendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            Engine.DestroyNow(obj);
        }

        /// <summary>
        /// allowDestroyingAssets is ignored in this stub, so an asset is destroyed as well, unlike
        /// Unity, which refuses to destroy an asset unless it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            Engine.DestroyNow(obj);
        }

        public static Object Instantiate(Object original)
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject go = original as GameObject;
            Component c = original as Component;
            if (go == null && c == null)
            {
                return original.CloneAsset();
            }
            var map = new Dictionary<Object, Object>();
            GameObject copy = Engine.Clone(go ?? c.gameObject, map);
            return go != null ? copy : map[c];
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
            {
                go.mKeep = true;
            }
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.sAll)
            {
                if (go.activeInHierarchy && !go.IsAsset)
                {
                    Component c = go.GetComponent(type, false);
                    if (c != null)
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectOfType(typeof(T)) as T;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (GameObject go in Engine.sAll)
            {
                if (go.activeInHierarchy && !go.IsAsset)
                {
                    go.CollectComponents(typeof(T), list);
                }
            }
            return list.ToArray();
        }
    }
}
