using UnityEngine;

public class ActivatorSingleton<T> : MonoBehaviour where T : ActivatorSingleton<T>
{
    private static T sInstance = null;
    public static T Instance
    {
        get
        {
            if (sInstance == null)
            {
                // Adds T to a new GameObject: a component made with new has no GameObject and
                // compares equal to null.
                sInstance = new GameObject().AddComponent<T>();
            }
            return sInstance;
        }
    }
}
