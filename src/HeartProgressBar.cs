/*
 * Animates a UIProgressBar with DOTween and particle effects. IncreaseValue accumulates a clamped
 * target, and ChangeValueTo plays the particles, tweens the bar over 0.3 s, then stops the thumb
 * particle and raises changeFinish. Awake must run first to find the components.
 */
using UnityEngine;
using DG.Tweening;

public class HeartProgressBar : MonoBehaviour {
	private ParticleSystem mEffectParticle;
	private ParticleSystem mThumbParticle;
	private UIProgressBar mProgressBar;
	/// <summary>
	/// Target the bar is heading to; increases add to it rather than to the mid-tween bar value, so
	/// 0.8 plus 0.5 clamps to 1.0.
	/// </summary>
	private float mWillProgressValue;

	public ED_Void changeFinish;
	
	// Use this for initialization
	void Awake () {
		mEffectParticle = WJUtils.FindGameObjectByName(this.gameObject, 
			"EffectParticle").GetComponent<ParticleSystem>();
		mThumbParticle = WJUtils.FindGameObjectByName(this.gameObject,
		    "ThumbParticle").GetComponent<ParticleSystem>();
		mProgressBar = this.gameObject.GetComponent<UIProgressBar>();
		
		mProgressBar.value = 0.0f;
		mWillProgressValue = 0.0f;
	}
	
	void Start () {
		
	}
	
	void Update () {
		
	}

	protected void PlayEffect()
	{
		mEffectParticle.Play();
		mThumbParticle.Play();
	}
	/// <summary>
	/// Only the thumb particle is stopped; the effect particle is left playing.
	/// </summary>
	protected void StopEffect()
	{
		mThumbParticle.Stop();
	}

	public void ChangeValueTo(float newValue)
	{
		this.PlayEffect();

		//开启动画
		var tween = DOTween.To (()=>mProgressBar.value, value=>mProgressBar.value=value, 
		                   newValue, 0.3f);
		tween.SetEase (Ease.OutExpo);
		tween.OnComplete (()=>{
			this.StopEffect();
			if(changeFinish != null)
			{
				changeFinish();
			}
		});
	}

	public void IncreaseValue(float increase)
	{
		mWillProgressValue = mWillProgressValue + increase;
		mWillProgressValue = Mathf.Clamp(mWillProgressValue, 0.0f, 1.0f);
		// Skips the tween when the clamped target already equals the bar, such as increasing at
		// 1.0.
		if(mProgressBar.value == mWillProgressValue)
		{
			return;
		}
		ChangeValueTo(mWillProgressValue);
	}

	public float GetCurProgressBarValue(){
		return mProgressBar.value;
	}

	public void ResetProgressBar()
	{
		mProgressBar.value = 0.0f;
		mWillProgressValue = 0.0f;
	}
}
