// Stand-in for Unity's Resources: no assets ship with the project, so Load gives a blank
// placeholder named after the last part of the path (a placeholder prefab GameObject, else a
// blank asset of the asked type), the same one for the same path and type.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> sCache = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return Load(path, typeof(GameObject));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type type)
        {
            string key = type.FullName + ":" + path;
            Object o;
            if (sCache.TryGetValue(key, out o) && o)
            {
                return o;
            }
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(GameObject) || type == typeof(Object))
            {
                GameObject go = Engine.CreatePlaceholder(name);
                go.mAsset = true;
                o = go;
            }
            else
            {
                // A texture asked for is a Texture2D, as Unity's would be.
                Type t = type == typeof(Texture) ? typeof(Texture2D) : type;
                if (t.IsAbstract)
                {
                    t = Array.Find(type.Assembly.GetTypes(), s => type.IsAssignableFrom(s) && !s.IsAbstract);
                }
                o = (Object)Activator.CreateInstance(t, true);
                o.name = name;
            }
            sCache[key] = o;
            return o;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation { isDone = true };
        }
    }
}
