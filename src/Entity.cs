/*
 * Plays named clips on the legacy Animation component and detects when the current clip completes.
 * PlayAnimation cross-fades to a clip, sets its wrap mode and speed, and resets the completion
 * state. Each Update then checks that clip, and when it has stopped or its time reaches the
 * mMaxAniCompletedProcess fraction of its length, it counts a loop and raises both events and
 * OnNotifyAnimationCompleted. Subclasses add per-frame work in OnPreTick, which runs before the
 * check, and OnTick, which runs after it. DelayPlayAnimation stores a clip and mode and plays them
 * later through Invoke.
 */
using UnityEngine;

public class Entity : MonoBehaviour
{
    public delegate void AnimationCompleted();
    public delegate void AnimationCompletedWithName(string name, Entity sender, int loopTimes);
    public event AnimationCompleted OnAnimationCompleted;
    public event AnimationCompletedWithName OnAnimationCompletedWithName;


    /// <summary>
    /// Counts completions since the last PlayAnimation and is passed to
    /// OnAnimationCompletedWithName.
    /// </summary>
    protected int mLoopTimes = 0;
    protected bool mIsCompleted = false;
    protected string mCurrentAnimationName = string.Empty;  
    /// <summary>
    /// Fraction of the clip (time / length) at which a pass counts as complete; with 0.9, a 2 s
    /// clip completes at 1.8 s.
    /// </summary>
    protected float mMaxAniCompletedProcess = 0.9f;
    protected float mAnimationSpeed = 1.0f;

    /// <summary>
    /// Read by DelayPlay when Invoke fires, so a second DelayPlayAnimation before then overwrites
    /// them and both pending calls play the later clip.
    /// </summary>
    protected string mDelayAniName = string.Empty;
    protected WrapMode mDelayMode = WrapMode.Loop;
    

    public float AnimationSpeed
    {
        set
        {
            mAnimationSpeed = value;
            // Only the current clip is changed here; clips started later get mAnimationSpeed from
            // PlayAnimation.
            if (animation[mCurrentAnimationName] != null)
            {
                animation[mCurrentAnimationName].speed= mAnimationSpeed;
            }
        }

        get { return mAnimationSpeed; }
    }

    public float AnimationSchedule
    {
        get 
        {
            // Reports 1 when nothing plays or there is no current clip; otherwise, for example,
            // time 0.5 of a 2 s clip gives 0.25.
            if (IsPlaying() == false || animation[mCurrentAnimationName] == null)
                return 1.0f;
            return (animation[mCurrentAnimationName].time) / (animation[mCurrentAnimationName].length);
        }
    }

    void Update()
    {
        OnPreTick();
        AnimationState ani = null;
        if (animation != null)
        {
            ani = animation[mCurrentAnimationName];
        }

        // The implicit bool test of a UnityEngine.Object is false when the state is missing, such
        // as before any PlayAnimation, when the name is empty.
        if (ani)
        {
            if (mIsCompleted)
            {
                // After firing, wait until the playing clip wraps back to zero or runs past its
                // length before rearming, so one pass raises the events only once; a clip that
                // stopped and rewound is not rearmed.
                if (animation.IsPlaying(mCurrentAnimationName) && (ani.time == 0 || ani.time > ani.length))
                {
                    ani.time = 0;
                    mIsCompleted = false;
                }
            }
            else if (!animation.IsPlaying(mCurrentAnimationName) || (ani.time / ani.length) >= mMaxAniCompletedProcess )
            {
                mIsCompleted = true;
                mLoopTimes++;
                if (OnAnimationCompleted != null)
                    OnAnimationCompleted();

                if(OnAnimationCompletedWithName != null)
                    OnAnimationCompletedWithName(mCurrentAnimationName, this, mLoopTimes);

                // Runs after the event handlers, so subclasses see the updated mLoopTimes.
                OnNotifyAnimationCompleted(mCurrentAnimationName);
            }
        }

        OnTick();
    }

    protected virtual void OnTick()
    {
        
    }

    protected virtual void OnPreTick()
    {

    }

    protected virtual void OnNotifyAnimationCompleted(string name){}

    protected void DelayPlay()
    {
        // Uses a fixed 0.1 s fade and a 0.9 completion threshold.
        PlayAnimation(mDelayAniName, mDelayMode, 0.1f, 0.9f);
    }

    public void DelayPlayAnimation(float delay, string name, WrapMode wm)
    {
        mDelayMode = wm;
        mDelayAniName = name;
        // Invoke finds DelayPlay by its string name, so renaming that method stops delayed
        // playback without a compile error.
        Invoke("DelayPlay", delay);
    }

    public virtual void PlayAnimation(string name, float fadelength, float maxAniCompletedProcess = 0.9f)
    {
        PlayAnimation(name, WrapMode.Once, fadelength, maxAniCompletedProcess);
    }

    public virtual void PlayAnimation(string name, WrapMode wm, float fadelength, float maxAniCompletedProcess = 0.9f)
    {
        if (animation != null)
        {
            // name must be a clip on this Animation, because its state is read on the lines below.
            animation.CrossFade(name, fadelength);
            mMaxAniCompletedProcess = maxAniCompletedProcess;
            animation[name].wrapMode = wm;
            animation[name].speed = mAnimationSpeed;
            mCurrentAnimationName = name;
            mIsCompleted = false;
            // Resetting the flag and the count makes the new clip start its own completion
            // tracking.
            mLoopTimes = 0;
        }
    }

    public virtual void StopAnimation()
    {
        if (animation != null)
            animation.Stop();
    }

    public bool IsPlaying()
    {
        // True when any clip plays, not only the current one.
        return animation != null ? animation.isPlaying : false;
    }

    public bool IsPlaying(string name)
    {
        return animation != null && animation.IsPlaying(name);
    }
}
