// The engine stand-in's frame loop and bookkeeping (not a Unity type): the host calls Step once
// per frame. It runs the script life cycle found by name (Awake, OnEnable, Start, Update,
// LateUpdate, OnDisable, OnDestroy), Invokes, coroutines, the tween hook, physics contacts,
// pending destroys and level loads, and holds the scene table and placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal sealed class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Name;
            public MethodInfo Method;
            public float Due;
            public float Rate;
        }

        internal sealed class LevelLoad
        {
            public string Name;
            public bool Additive;
            public AsyncOperation Op;
        }

        // Every live GameObject, in creation order.
        internal static readonly List<GameObject> sAll = new List<GameObject>();
        // Awoken components, in Awake order.
        internal static readonly List<Component> sLive = new List<Component>();
        internal static readonly List<InvokeEntry> sInvokes = new List<InvokeEntry>();
        internal static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<Object, float>> sPendingDestroys = new List<KeyValuePair<Object, float>>();
        internal static readonly List<LevelLoad> sPendingLoads = new List<LevelLoad>();
        private static readonly Dictionary<(Type, string), MethodInfo> sMethods = new Dictionary<(Type, string), MethodInfo>();
        private static readonly Dictionary<Type, List<FieldInfo>> sFields = new Dictionary<Type, List<FieldInfo>>();
        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        public static event Action<float> TweenUpdate;

        public static List<GameObject> Roots
        {
            get { return sAll.FindAll(g => g.transform.mParent == null && !g.mAsset && !g.mDestroyed); }
        }

        public static GameObject CreatePlaceholder(string name, Transform parent = null)
        {
            var go = new GameObject(name);
            go.mPlaceholder = true;
            if (parent != null)
            {
                go.transform.SetParent(parent, false);
            }
            return go;
        }

        public static bool IsPlaceholder(GameObject go)
        {
            return go != null && go.mPlaceholder;
        }

        public static void PressKey(KeyCode key)
        {
            Input.Press(key);
        }

        public static void Step(float dt)
        {
            Time.Advance(dt);
            Input.NextFrame();
            for (int pass = 0; pass < 100; pass++)
            {
                bool any = false;
                foreach (Component c in sLive.ToArray())
                {
                    if (!c.mStarted && !c.mDestroyed && c.IsEnabled && c.mGameObject.IsLive)
                    {
                        c.mStarted = true;
                        any = true;
                        Call(c, "Start");
                    }
                }
                if (!any)
                {
                    break;
                }
            }
            CallAll("Update");
            RunInvokes();
            foreach (Coroutine co in sCoroutines.ToArray())
            {
                if (!co.mDone && !co.Owner.mGameObject.IsLive)
                {
                    co.Stop();
                }
                if (co.Ready)
                {
                    co.Advance();
                }
            }
            try
            {
                TweenUpdate?.Invoke(Time.deltaTime);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            Physics.UpdateContacts();
            CallAll("LateUpdate");
            foreach (Coroutine co in sCoroutines.ToArray())
            {
                if (co.AtEndOfFrame)
                {
                    co.Advance();
                }
            }
            sCoroutines.RemoveAll(co => co.mDone);
            for (int pass = 0; pass < 10; pass++)
            {
                List<KeyValuePair<Object, float>> due = sPendingDestroys.FindAll(p => p.Value <= Time.time);
                if (due.Count == 0)
                {
                    break;
                }
                sPendingDestroys.RemoveAll(p => p.Value <= Time.time);
                foreach (KeyValuePair<Object, float> p in due)
                {
                    DestroyNow(p.Key);
                }
            }
            LevelLoad[] loads = sPendingLoads.ToArray();
            sPendingLoads.Clear();
            foreach (LevelLoad l in loads)
            {
                LoadNow(l);
            }
        }

        public static void Reset()
        {
            foreach (GameObject go in sAll.ToArray())
            {
                if (go.transform.mParent == null)
                {
                    DestroyNow(go);
                }
            }
            sAll.Clear();
            sLive.Clear();
            sInvokes.Clear();
            sCoroutines.Clear();
            sPendingDestroys.Clear();
            sPendingLoads.Clear();
            Time.Reset();
            Input.Reset();
            Resources.sCache.Clear();
            Application.loadedLevelName = "";
            PlayerPrefs.Load();
        }

        private static void LoadNow(LevelLoad l)
        {
            if (!l.Additive)
            {
                foreach (GameObject root in Roots)
                {
                    if (!root.mKeep)
                    {
                        DestroyNow(root);
                    }
                }
                Application.loadedLevelName = l.Name;
            }
            try
            {
                Scenes[l.Name]();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            if (l.Op != null)
            {
                l.Op.isDone = true;
            }
        }

        // ---- life cycle ----

        // The most derived method of that name (any access, base classes too) taking no or one
        // argument; null if there is none.
        internal static MethodInfo FindMethod(Type type, string name)
        {
            var key = (type, name);
            MethodInfo found;
            if (sMethods.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; found == null && t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Declared))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1
                        && (found == null || m.GetParameters().Length == 0))
                    {
                        found = m;
                    }
                }
            }
            sMethods[key] = found;
            return found;
        }

        // Calls a script method; an exception is printed and does not stop the frame. A returned
        // IEnumerator (Start, a message) runs as a coroutine.
        internal static void Call(Component c, MethodInfo m, object value = null)
        {
            try
            {
                ParameterInfo[] ps = m.GetParameters();
                object[] args = null;
                if (ps.Length == 1)
                {
                    Type pt = ps[0].ParameterType;
                    args = new[] { value ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
                }
                if (m.Invoke(c, args) is IEnumerator e && c is MonoBehaviour mb && mb.mGameObject.IsLive)
                {
                    mb.StartCoroutine(e);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static void Call(Component c, string name)
        {
            MethodInfo m = FindMethod(c.GetType(), name);
            if (m != null)
            {
                Call(c, m);
            }
        }

        private static void CallAll(string name)
        {
            foreach (Component c in sLive.ToArray())
            {
                MethodInfo m = FindMethod(c.GetType(), name);
                if (m != null && c.mStarted && !c.mDestroyed && c.IsEnabled && c.mGameObject.IsLive)
                {
                    Call(c, m);
                }
            }
        }

        // Sends a message to every component of an active object; true if one had the method.
        internal static bool Send(GameObject go, string name, object value)
        {
            bool any = false;
            if (go.IsLive)
            {
                foreach (Component c in go.mComponents.ToArray())
                {
                    MethodInfo m = c.mDestroyed ? null : FindMethod(c.GetType(), name);
                    if (m != null)
                    {
                        any = true;
                        Call(c, m, value);
                    }
                }
            }
            return any;
        }

        internal static void Wake(Component c)
        {
            c.mAwoken = true;
            sLive.Add(c);
            Call(c, "Awake");
            if (!c.mDestroyed && c.mGameObject.IsLive)
            {
                Enable(c);
            }
        }

        internal static void Enable(Component c)
        {
            if (!c.mLive && c.IsEnabled)
            {
                c.mLive = true;
                Call(c, "OnEnable");
            }
        }

        internal static void Disable(Component c)
        {
            if (c.mLive)
            {
                c.mLive = false;
                Call(c, "OnDisable");
            }
        }

        // After an object's active state or parent changed: wakes or sends to sleep its subtree.
        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.IsLive;
            if (was != now)
            {
                SetLive(go, now);
            }
        }

        private static void SetLive(GameObject go, bool live)
        {
            foreach (Component c in go.mComponents.ToArray())
            {
                if (go.IsLive != live)
                {
                    return;
                }
                if (!live)
                {
                    Disable(c);
                    StopCoroutines(c);
                }
                else if (!c.mAwoken)
                {
                    Wake(c);
                }
                else
                {
                    Enable(c);
                }
            }
            foreach (Transform t in go.transform.mChildren.ToArray())
            {
                if (t.gameObject.mActive)
                {
                    SetLive(t.gameObject, live);
                }
            }
        }

        internal static void StopCoroutines(Component owner)
        {
            foreach (Coroutine co in sCoroutines)
            {
                if (co.Owner == (object)owner)
                {
                    co.Stop();
                }
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate)
        {
            MethodInfo m = FindMethod(owner.GetType(), name);
            if (m == null)
            {
                Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + name + " couldn't be called.");
                return;
            }
            sInvokes.Add(new InvokeEntry { Owner = owner, Name = name, Method = m, Due = Time.time + time, Rate = rate });
        }

        private static void RunInvokes()
        {
            foreach (InvokeEntry i in sInvokes.ToArray())
            {
                if (i.Due > Time.time || !sInvokes.Contains(i))
                {
                    continue;
                }
                if (i.Rate < 0f)
                {
                    sInvokes.Remove(i);
                }
                else
                {
                    i.Due = i.Rate > 0f ? i.Due + i.Rate : Time.time;
                }
                Call(i.Owner, i.Method);
            }
        }

        // ---- destroy ----

        internal static void DestroyNow(Object o)
        {
            if (Object.IsNull(o))
            {
                return;
            }
            if (o is GameObject go)
            {
                DestroyObject(go);
            }
            else if (o is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed.");
            }
            else if (o is Component c)
            {
                Disable(c);
                if (c.mAwoken)
                {
                    Call(c, "OnDestroy");
                }
                Forget(c);
                c.mGameObject.mComponents.Remove(c);
            }
            else
            {
                o.mDestroyed = true;
            }
        }

        private static void DestroyObject(GameObject go)
        {
            if (go.mDestroying)
            {
                return;
            }
            var all = new List<GameObject>();
            Collect(go, all);
            foreach (GameObject g in all)
            {
                g.mDestroying = true;
            }
            foreach (GameObject g in all)
            {
                foreach (Component c in g.mComponents.ToArray())
                {
                    Disable(c);
                }
            }
            foreach (GameObject g in all)
            {
                foreach (Component c in g.mComponents.ToArray())
                {
                    if (c.mAwoken)
                    {
                        Call(c, "OnDestroy");
                    }
                }
            }
            go.transform.Attach(null);
            foreach (GameObject g in all)
            {
                g.mDestroyed = true;
                sAll.Remove(g);
                foreach (Component c in g.mComponents)
                {
                    Forget(c);
                }
            }
        }

        private static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform t in go.transform.mChildren)
            {
                Collect(t.gameObject, all);
            }
        }

        private static void Forget(Component c)
        {
            c.mDestroyed = true;
            sLive.Remove(c);
            sInvokes.RemoveAll(i => i.Owner == (object)c);
            StopCoroutines(c);
        }

        // ---- instantiate ----

        // Deep copy of an object tree: the copy's components get the original's field values,
        // with references to objects inside the tree re-pointed into the copy. The copy is a root,
        // placed where the original is, and wakes once it is complete.
        internal static GameObject Clone(GameObject src, Dictionary<Object, Object> map)
        {
            var pairs = new List<Component>();
            GameObject copy = CloneTree(src, null, map, pairs);
            foreach (Component c in pairs)
            {
                Component d = (Component)map[c];
                CopyFields(c, d, c.GetType(), map, 0);
                if (c is Behaviour b)
                {
                    ((Behaviour)d).EnabledRaw = b.EnabledRaw;
                }
            }
            copy.name = src.name + "(Clone)";
            copy.transform.localPosition = src.transform.position;
            copy.transform.localRotation = src.transform.rotation;
            copy.mActive = src.mActive;
            if (copy.IsLive)
            {
                SetLive(copy, true);
            }
            return copy;
        }

        private static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> pairs)
        {
            var go = new GameObject(src.name);
            // The copy's root stays inactive while it is built, so nothing wakes half-copied.
            go.mActive = parent != null && src.mActive;
            go.tag = src.tag;
            go.layer = src.layer;
            go.mPlaceholder = src.mPlaceholder;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.Attach(parent);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.mComponents)
            {
                if (!(c is Transform) && !c.mDestroyed)
                {
                    map[c] = go.AddComponentRaw(c.GetType());
                    pairs.Add(c);
                }
            }
            foreach (Transform t in src.transform.mChildren.ToArray())
            {
                CloneTree(t.gameObject, go.transform, map, pairs);
            }
            return go;
        }

        // The fields a copy takes, as the engine would have saved them: every field of the
        // stand-in types, the public ones of the game's scripts; not readonly or [NonSerialized].
        private static List<FieldInfo> CopiedFields(Type type)
        {
            List<FieldInfo> list;
            if (!sFields.TryGetValue(type, out list))
            {
                list = new List<FieldInfo>();
                // Only public fields of the game's scripts pass the check below. A private field
                // marked [SerializeField], which Unity's Instantiate does copy, keeps the value
                // the new component was constructed with.
                for (Type t = type; t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour)
                    && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(Declared))
                    {
                        if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || t.Assembly == typeof(Engine).Assembly))
                        {
                            list.Add(f);
                        }
                    }
                }
                sFields[type] = list;
            }
            return list;
        }

        private static void CopyFields(object src, object dst, Type type, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in CopiedFields(type))
            {
                bool ok;
                object v = CopyValue(f.GetValue(src), map, depth, out ok);
                if (ok)
                {
                    f.SetValue(dst, v);
                }
            }
        }

        // Objects are re-pointed into the copy, arrays and lists copied, [Serializable] classes of
        // the game or stand-ins cloned; other references (dictionaries, delegates...) are not
        // copied (ok = false): the copy keeps its own.
        private static object CopyValue(object v, Dictionary<Object, Object> map, int depth, out bool ok)
        {
            ok = true;
            if (v == null || v is string || v.GetType().IsValueType)
            {
                return v;
            }
            if (v is Object o)
            {
                Object m;
                return map.TryGetValue(o, out m) ? m : o;
            }
            Type t = v.GetType();
            if (v is Array a)
            {
                Array r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    r.SetValue(CopyElement(a.GetValue(i), map, depth), i);
                }
                return r;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var r = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v)
                {
                    r.Add(CopyElement(e, map, depth));
                }
                return r;
            }
            if (t.IsSerializable && depth < 8 && !(v is Delegate) && !(t.Namespace ?? "").StartsWith("System"))
            {
                object r = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
                CopyFields(v, r, t, map, depth + 1);
                return r;
            }
            ok = false;
            return null;
        }

        private static object CopyElement(object e, Dictionary<Object, Object> map, int depth)
        {
            bool ok;
            object r = CopyValue(e, map, depth + 1, out ok);
            return ok ? r : e;
        }
    }
}
