using UnityEngine;

/// <summary>
/// 这个脚本会在游戏对象创建后指定时间销毁此游戏对象
/// </summary>
public class WJAutoDestroy : MonoBehaviour
{
	/// <summary>
	/// 执行销毁的延迟时间
	/// </summary>
	public float Delay = 2.0f;

	void Start()
	{
		// Delay is read only when this runs, so the object dies about Delay plus 0.01 s after
		// Start.
		Invoke("DoDestroySelf", 0.01f);
	}

	/// <summary>
	/// 执行销毁此游戏对象
	/// </summary>
	void DoDestroySelf()
	{
		Destroy(gameObject, Delay);
	}
}
