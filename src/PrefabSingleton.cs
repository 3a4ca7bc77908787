/*
 * Instance finds and caches a scene T; when none exists it logs an error and returns null.
 */
using UnityEngine;

public class PrefabSingleton<T> : MonoBehaviour where T : PrefabSingleton<T>
{
	private static T sInstance = null;
	public static T Instance
	{
		get
		{
			if (sInstance == null)
			{
				sInstance = FindObjectOfType<T>();
			}
			if (!sInstance)
			{
				Debug.LogError("No Instance");
			}
			return sInstance;
		}
	}
}
