/*
 * Instance lazily adds T to a new GameObject and keeps returning it; once that component is
 * destroyed, the next read creates another.
 */
using UnityEngine;

public class CustomSingleton<T> : MonoBehaviour where T : CustomSingleton<T>
{
    private static T sInstance = null;
    public static T Instance
    {
        get
        {
            if (sInstance == null)
            {
                GameObject resObj = new GameObject();
                sInstance = resObj.AddComponent<T>();
            }
            return sInstance; 
        }
    }
}
