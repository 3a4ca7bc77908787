/*
 * Image-effect fade for the loading overlay. Create attaches it to a child named "Camera", and
 * each rendered frame is blitted through a material whose colour alpha HOTween animates. FadeIn
 * raises alpha to 1 over twice the given duration, then sets mLoading so frames pass through
 * untouched while the next scene loads. FadeOut clears mLoading and lowers alpha back to 0 over
 * the plain duration.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

/// <summary>
/// 摄像机画面淡入淡出并显示Loading
/// </summary>
public class LoadingCameraFade : LoadingFade {

	protected Material mMat;
	protected bool mLoading;

	void Awake()
	{
		this.mMat = new Material(Shader.Find("LBShader/Color"));
		this.mMat.color = new Color(1F, 1F, 1F, 0F);
	}

	void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		// While loading, the material is bypassed and the frame is copied unchanged.
		if (this.mLoading)
		{
			Graphics.Blit(source, destination);
			return;
		}

		//直接输入画面颜色值就行了
		Graphics.Blit(source, destination, this.mMat);
	}

	/// <summary>
	/// 为指定GameObject挂载摄像机画面闪黑脚本(挂到Camera到物体下)
	/// </summary>
	/// <param name="loadingRoot">被挂摄像机画面闪黑脚本的GameObject</param>
	public static LoadingCameraFade Create(GameObject loadingRoot)
	{
		return WJUtils.FindGameObjectByNameInAllChildren(loadingRoot, "Camera").AddComponent<LoadingCameraFade>();
	}
	
	/// <summary>
	/// 渐显
	/// </summary>
	/// <param name="duration">时间长短</param>
	/// <param name="callback">回调</param>
	public override void FadeIn(float duration, TweenDelegate.TweenCallback callback)
	{
		// Killing tweens on the material first stops a running fade from competing with this one
		// over the colour.
		HOTween.Kill(this.mMat);

		TweenParms parms = new TweenParms().Prop("color", new Color(1F,1F,1F,1F))
			.OnComplete(delegate() {
				this.mLoading = true;
				if (callback != null)
				{
					callback();
				}
			});
		
		//画面渐黑时放慢画面加载速度(变黑时间变长)
		HOTween.To(this.mMat, duration * 2, parms);
	}

	/// <summary>
	/// 渐隐
	/// </summary>
	/// <param name="duration">持续时间</param>
	/// <param name="callback">回调</param>
	public override void FadeOut(float duration, TweenDelegate.TweenCallback callback)
	{
		// Cleared before the tween starts, so the material applies again from full alpha as it
		// fades down.
		this.mLoading = false;
		HOTween.Kill(this.mMat);
		
		TweenParms parms = new TweenParms().Prop("color", new Color(1F,1F,1F,0F))
			.OnComplete(callback);

		//画面变黑后加速恢复画面(变白时间变短)
		HOTween.To(this.mMat, duration, parms);
	}
}
