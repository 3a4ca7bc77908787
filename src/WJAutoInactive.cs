using UnityEngine;

/// <summary>
/// 此脚本会在游戏对象被激活后几秒自动停用此游戏对象
/// </summary>
public class WJAutoInactive : MonoBehaviour
{
	/// <summary>
	/// 执行隐藏的延迟时间
	/// </summary>
	public float Delay = 2.0f;

	void OnEnable()
	{
		// This restarts on every enable: a hide still pending from an earlier enable is cancelled.
		CancelInvoke("DoInactiveSelf");
		Invoke("DoInactiveSelf", Delay);
	}

	/// <summary>
	/// 执行隐藏此游戏对象
	/// </summary>
	void DoInactiveSelf()
	{
		gameObject.SetActive(false);
	}

	public void SetDelay(float delay)
	{
		// Cancels the pending hide, so only the new delay applies, counted from now.
		CancelInvoke("DoInactiveSelf");
		Delay = delay;
		Invoke("DoInactiveSelf", Delay);
	}
}
