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
                // Creates T with new instead of AddComponent, so it is not attached to any
                // GameObject.
                sInstance = System.Activator.CreateInstance<T>();
            }
            return sInstance;
        }
    }
}
