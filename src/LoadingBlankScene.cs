/*
 * Frees unreferenced assets when this blank scene loads, optionally forcing a garbage collection.
 */
using UnityEngine;

/// <summary>
/// 空白加载场景
/// </summary>
public class LoadingBlankScene : MonoBehaviour {

	public bool usingGC = false; //是否使用GC回收分配的内存

	void Awake()
    {
		Resources.UnloadUnusedAssets();

		if (this.usingGC)
		{
			System.GC.Collect();
		}
	}
}
