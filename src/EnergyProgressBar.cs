using UnityEngine;
using DG.Tweening;

/// <summary>
/// Energy is the bar's 0..1 value scaled by fullEnergyValue; mWillProgressValue is where the bar
/// is going, the bar's value itself when no change is tweening.
/// </summary>
public class EnergyProgressBar : MonoBehaviour
{
    public ED_Void changeFinish;
    public ED_Void energyFinish;

    protected ParticleSystem mEffectParticle;
    protected ParticleSystem mThumbParticle;

    protected UIProgressBar mProgressBar;
    protected float mWillProgressValue;

    protected bool mCanReduceProgress;
    protected bool mReduceProgressEnable;   // drain as last set by SetReduceProgressEnable
    public float energyReduceSpeed = 1.0f;
    public float fullEnergyValue = 100.0f;

    void Awake()
    {
        mEffectParticle = WJUtils.FindGameObjectByName(gameObject, "EffectParticle").GetComponent<ParticleSystem>();
        mThumbParticle = WJUtils.FindGameObjectByName(gameObject, "ThumbParticle").GetComponent<ParticleSystem>();

        mProgressBar = gameObject.GetComponent<UIProgressBar>();
        mProgressBar.value = 1.0f;
        mWillProgressValue = 1.0f;
    }

    // Use this for initialization
    void Start()
    {

    }
    
    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Drain runs in LateUpdate so the tweened value written earlier this frame is read before
    /// reducing it.
    /// </summary>
    void LateUpdate()
    {
        if (mCanReduceProgress)
        {
            var curEnergyValue = GetCurEnergyValue();
            // With speed 1 and full 100, a full bar empties in 100 seconds.
            curEnergyValue -= energyReduceSpeed * Time.deltaTime;
            SetCurEnergyValue(curEnergyValue);
            if (curEnergyValue <= 0.0f)
            {
                mProgressBar.value = 0.0f;
                SetReduceProgressEnable(false);
                if (null != energyFinish)
                {energyFinish(); }
            }
        }
    }
    
    protected void ChangeValueTo(float newValue)
    {
        // If a previous change tween was still running, jump to its target first so the new tween
        // starts from the intended value.
        if (!mCanReduceProgress)
        {
            mProgressBar.value = mWillProgressValue;
        }

        mWillProgressValue = newValue;
        // Drain pauses during the 0.2 s tween and resumes in OnComplete, unless it was switched
        // off (the race paused) meanwhile.
        mCanReduceProgress = false;

        // The bar itself is the tween id, so a new change replaces any tween still running.
        DOTween.Kill(mProgressBar, false);
        Tween tween = DOTween.To(() => mProgressBar.value, (float value) => { mProgressBar.value = value; }, mWillProgressValue, 0.2f);
        tween.SetEase(Ease.OutExpo);
        tween.OnComplete(delegate()
                         {
                            mCanReduceProgress = mReduceProgressEnable;
                            if (null != changeFinish)
                            { changeFinish(); }
                         });
        tween.SetId(mProgressBar);
    }

    public void ResetProgressBar()
    {
        mProgressBar.value = 0.0f;
        mWillProgressValue = 0.0f;
    }

    public void ChangeEnergy(float increaseEnergy)
    {
        // From where the bar is going, so a change still tweening is not cut short.
        var curEnergyValue = mWillProgressValue * fullEnergyValue + increaseEnergy;
        float value = curEnergyValue / fullEnergyValue;
        value = Mathf.Clamp(value, 0.0f, 1.0f);
        // An unchanged value returns early, so changeFinish does not fire.
        if (mWillProgressValue == value)
        { return; }

        ChangeValueTo(value);
    }

    public float GetCurEnergyValue()
    {
        return mProgressBar.value * fullEnergyValue;
    }
    
    public void SetCurEnergyValue(float newValue)
    {
        newValue /= fullEnergyValue;
        newValue = Mathf.Clamp(newValue, 0.0f, 1.0f);
        mProgressBar.value = newValue;
        mWillProgressValue = newValue;
    }

    public void SetReduceProgressEnable(bool enable)
    {
        mCanReduceProgress = enable;
        mReduceProgressEnable = enable;

        if (mCanReduceProgress)
        {
            mThumbParticle.Play();
        }
        else
        { mThumbParticle.Stop(); }
    }
}
