/*
 * Instance lazily adds T to the WJApplication.AppInstance GameObject, so these singletons share
 * that object.
 */
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T sInstance = null;
    public static T Instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = (WJApplication.AppInstance.gameObject).AddComponent<T>();
            }
            return sInstance;
        }
    }
}
