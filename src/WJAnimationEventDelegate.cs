/*
 * Watches this object's Animation every frame and sends the named method to EventTarget when
 * playback changes from playing to stopped.
 */
using UnityEngine;

/// <summary>
/// 动画事件代理
/// 这个脚本可以将动作播放完成的事件发送给指定的目标
/// </summary>
[RequireComponent(typeof(Animation))]
public class WJAnimationEventDelegate : MonoBehaviour
{
	/// <summary>
	/// 事件接收的游戏对象，事件发送到这个游戏对象里面
	/// </summary>
	public GameObject EventTarget;
	/// <summary>
	/// 接收动作事件发出后执行的方法，现在只有动作完成一种检测
	/// </summary>
	public string OnAnyAnimationCompleteMethod;

	private bool m_isPlaying;
	private bool m_pauseCheck;

	void Update()
	{
		if (m_pauseCheck || !EventTarget || string.IsNullOrEmpty(OnAnyAnimationCompleteMethod)) return;
		// A stop is reported only after some frame has seen playback running, so an animation that
		// never starts sends nothing.
		if (m_isPlaying && !animation.isPlaying)
		{
			m_isPlaying = false;
			EventTarget.SendMessage(OnAnyAnimationCompleteMethod, gameObject, SendMessageOptions.DontRequireReceiver);
		}
		else if (!m_isPlaying && animation.isPlaying)
		{
			m_isPlaying = true;
		}
	}

	/// <summary>
	/// 暂停检测一次
	/// 在Animation中调用此方法可以忽略某些帧中播放完成事件的发送
	/// </summary>
	/// <param name="delay">恢复检测的间隔</param>
	public void PauseCheckOnce(float delay = 0.02f)
	{
		// Clearing the flag means that a stop during the pause is not reported until playback is
		// seen again.
		m_isPlaying = false;
		m_pauseCheck = true;
		Invoke("ResumeCheck", delay);
	}

	/// <summary>
	/// 恢复检测
	/// </summary>
	public void ResumeCheck()
	{
		m_pauseCheck = false;
	}
}
