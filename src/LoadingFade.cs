using Holoville.HOTween.Core;
using UnityEngine;

/// <summary>
/// A fade the loading scene calls in pairs: FadeIn before the load starts, FadeOut once the new
/// scene is ready.
/// </summary>
public abstract class LoadingFade : MonoBehaviour {

	/// <summary>
	/// 渐显
	/// </summary>
	/// <param name="duration">持续时间</param>
	/// <param name="callback">回调</param>
	public abstract void FadeIn(float duration, TweenDelegate.TweenCallback callback);

	/// <summary>
	/// 渐隐
	/// </summary>
	/// <param name="duration">持续时间</param>
	/// <param name="callback">回调</param>
	public abstract void FadeOut(float duration, TweenDelegate.TweenCallback callback);

}
