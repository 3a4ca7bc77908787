/*
 * Scale-and-animation fade. Awake finds a child named "Loading"; FadeIn and FadeOut play that
 * object's "open" or "close" legacy animation clip, while a one-second tween to unit scale fires
 * the completion callback.
 */
using UnityEngine;

using Holoville.HOTween;
using Holoville.HOTween.Core;

public class LoadingFade01 : LoadingFade
{
    protected GameObject mLoadingPage = null;

	void Awake()
    {
		this.mLoadingPage = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "Loading");
    }
	
	/// <summary>
	/// 为指定GameObject挂载淡入淡出脚本
	/// </summary>
	/// <param name="loadingRoot">被挂淡入淡出脚本的GameObject</param>
	public static LoadingFade01 Create(GameObject loadingRoot)
	{
		return loadingRoot.AddComponent<LoadingFade01>();
	}
	
	/// <summary>
	/// 渐显
	/// </summary>
	/// <param name="duration">时间长短</param>
	/// <param name="callback">回调</param>
	public override void FadeIn(float duration, TweenDelegate.TweenCallback callback)
	{
		// The duration argument is ignored. The callback fires when this fixed 1-second localScale
		// tween completes, after any earlier tween on the transform is killed.
		HOTween.Kill(this.mLoadingPage.transform);

		TweenParms parms = new TweenParms()
			.Prop("localScale", Vector3.one)
			.OnComplete(callback);
		
		HOTween.To(this.mLoadingPage.transform, 1f, parms);		

		// Requires a legacy Animation component with an "open" clip on the Loading object; FadeOut
		// likewise needs "close".
		this.mLoadingPage.animation.Play ("open");
	}
	
	/// <summary>
	/// 渐隐
	/// </summary>
	/// <param name="duration">持续时间</param>
	/// <param name="callback">回调</param>
	public override void FadeOut(float duration, TweenDelegate.TweenCallback callback)
	{		
		HOTween.Kill(this.mLoadingPage.transform);
		
		TweenParms parms = new TweenParms()
			.Prop("localScale", Vector3.one)
			.OnComplete(callback);
		
		HOTween.To(this.mLoadingPage.transform, 1f, parms);

		this.mLoadingPage.animation.Play ("close");
	}
}
