/*
 * Turns animation-driven calls into game actions and wraps Mecanim playback with per-layer
 * completion reporting. AniEventReceiver's AER_ methods act on BehaviourTarget: they play or stop
 * legacy clips, spawn and fade particle prefabs, move FollowTarget under another node and back,
 * forward sounds, and raise static events. AnimatorEntity keeps a per-layer record of the state
 * last started by PlayAnimation, and its Update polls every layer and raises its completion events
 * once that state finishes. The arrays read by Update and PlayAnimation are sized in InitAnimator,
 * which Awake calls, so that must happen before either runs.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
[ExecuteInEditMode]
public class AniEventReceiver : MonoBehaviour 
{
    /// <summary>
    /// Every AER_ method acts on this object; Awake falls back to this component's own GameObject
    /// when it is left empty.
    /// </summary>
    public GameObject BehaviourTarget;
    public GameObject FollowTarget; // 需要在跟随FollowTarget目标的动画里定义
    /// <summary>
    /// Set by AER_ChangeFollowTargetParent and cleared by AER_RestoreFollowTargetParent, so a
    /// non-null value means FollowTarget is currently reparented.
    /// </summary>
    protected Transform FollowTargetOriginParent;


    // Use this for initialization
    private void Awake() 
    {
        // With ExecuteInEditMode this default is also applied while editing, not only in play
        // mode.
        if (BehaviourTarget == null)
        {
            BehaviourTarget = gameObject;
        }
    }

    /// <summary>
    /// These events are static, so handlers hear from every receiver at once; only OnEffectStop
    /// says which BehaviourTarget raised it.
    /// </summary>
    public static event ED_Void OnFinish;
    public static event ED_Void_S OnAction;
    public static event ED_Void_Go OnEffectStop;

    /// <summary>
    /// Returns every receiver in the named object's hierarchy, the root included.
    /// </summary>
    public static AniEventReceiver[] Query(string rootName)
    {
        return GameObject.Find(rootName).GetComponentsInChildren<AniEventReceiver>();
    }

    /// <summary>
    /// 从头重播
    /// </summary>
    public static void Replay(string rootName)
    {
        // Stop before Play makes each Animation restart its default clip from the start instead of
        // continuing.
        Animation[] anis = GameObject.Find(rootName).GetComponentsInChildren<Animation>();
        for (int i = 0; i < anis.Length; ++i)
        {
            anis[i].Stop();
            anis[i].Play();
        }
    }

    public void AER_PlayAnimation(string animationName)
    {
        if (BehaviourTarget != null && BehaviourTarget.animation != null)
        {
            // Cross-fades over 0.1 seconds, then sets the component's wrap mode to Once.
            BehaviourTarget.animation.CrossFade(animationName, 0.1f);
            BehaviourTarget.animation.wrapMode = WrapMode.Once;
        }
    }

    public void AER_StopAnimation()
    {
        if (BehaviourTarget != null && BehaviourTarget.animation != null)
        {
            BehaviourTarget.animation.Stop();
        }
    }

    public void AER_PlayEffect(string name)
    {
        if (BehaviourTarget != null)
        {
            // The prefab is looked up under Particles/AnimationEffects by the given name and
            // created under BehaviourTarget.
            GameObject go = WJUtils.InstantiatePrefab("Particles/AnimationEffects/" + name, BehaviourTarget, true);
            if (go == null)
            {
                Debug.LogError("AnimationEffects目录里面没[" + name + "]粒子效果，请找小林!");
            }
            else
            {
                // Only the new instance's particle systems start, at full opacity; ones that
                // AER_StopEffect made transparent stay so until they are destroyed.
                ParticleSystem[] pses = go.GetComponentsInChildren<ParticleSystem>();
                for (int i = 0; i < pses.Length; ++i)
                {
                    pses[i].startColor = Color.white;
                    pses[i].Play(true);
                }
                // An instance with no particle systems is still kept in the scene; only an error
                // is logged.
                if (pses.Length == 0)
                {
                    Debug.LogError("粒子效果必须是一个ParticlesSystem，请找小林!");
                }
            }
        }
    }

    public void AER_ChangeFollowTargetParent(string parentName)
    {
        // The new parent may be any descendant of BehaviourTarget with that name, not only a
        // direct child.
        GameObject go = WJUtils.FindGameObjectByNameInAllChildren(BehaviourTarget, parentName);
        if (go != null && FollowTarget != null)
        {
            Animation ani = FollowTarget.animation;
            // Disabling the state of FollowTarget's default clip stops that clip from moving it
            // while it hangs under the new parent.
            ani[ani.clip.name].enabled = false;
            // A second call before a restore saves the first new parent here, so the restore would
            // return FollowTarget there rather than to its starting parent.
            FollowTargetOriginParent = FollowTarget.transform.parent;
            FollowTarget.transform.parent = go.transform;
        }
        else
        {
            if (go == null)
            {
                Debug.LogError("BehaviourTarget 下没有找到 " + parentName + "结点");
            }
            if (FollowTarget == null)
            {
                Debug.LogError("FollowTarget 为空");
            }
        }
    }

    /// <summary>
    /// 这里原动画的进度会丢失,不知道怎么找回来，没有找到资料暂时不使用，可更改FollowTarget将回到原点
    /// </summary>
    public void AER_RestoreFollowTargetParent(float timeInfo)
    {
        // Only works after a successful AER_ChangeFollowTargetParent; afterwards the saved parent
        // is cleared, so a second restore logs an error.
        if (FollowTarget != null && FollowTargetOriginParent != null)
        {
            FollowTarget.transform.parent = FollowTargetOriginParent;
            FollowTargetOriginParent = null;

            Animation ani = FollowTarget.animation;

            // 精度就这样了
            float sec = Mathf.FloorToInt(timeInfo);
            float frame = timeInfo - sec;
            frame *= 60.0f / 36f;

            ani[ani.clip.name].time = sec + frame;
            // The time is set before the state is enabled again, so the clip resumes from that
            // point.
            ani[ani.clip.name].enabled = true;
        }
        else
        {
            Debug.LogError("FollowTarget 或者 FollowTargetOriginParent 为空");
        }
    }


    public void AER_StopEffect()
    {
        // Covers every particle system under BehaviourTarget, including effects spawned earlier by
        // AER_PlayEffect; they are made fully transparent rather than stopped.
        ParticleSystem[] pses = BehaviourTarget.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < pses.Length; ++i)
        {
            pses[i].startColor = new Color(1, 1, 1, 0);
            // Each call adds another WJAutoDestroy component to the same objects, each with a
            // delay of 5.
            pses[i].gameObject.AddComponent<WJAutoDestroy>().Delay = 5f;
        }
        if (OnEffectStop != null)
        {
            OnEffectStop(BehaviourTarget);
        }
    }

    public void AER_PlaySound(string soundKey)
    {
        // Sound playback is delegated to Common by key.
        Common.PlaySoundEffect(soundKey);
    }

    public void AER_StopSound(string soundKey)
    {
        Common.StopSoundEffect(soundKey);
    }

    public void AER_Finish()
    {
        // Nothing is passed, so handlers cannot tell which receiver or clip finished.
        if (OnFinish != null)
        {
            OnFinish();
        }
    }

    public void AER_Action(string param)
    {
        if (OnAction != null)
        {
            // The string is passed to handlers unchanged.
            OnAction(param);
        }
    }
}

/// <summary>
/// 播放Mecanim的动作
/// </summary>
[RequireComponent(typeof(Animator))]
public class AnimatorEntity : MonoBehaviour
{
    public delegate void AnimationStateCompleted();
    public event AnimationStateCompleted OnAnimationCompleted;
    public delegate void AnimationStateCompletedWithName(string name, AnimatorEntity sender);
    public event AnimationStateCompletedWithName OnAnimationCompletedWithName;
    /// <summary>
    /// Factor in the completion threshold checked in Update; PlayAnimation overwrites this initial
    /// 0.9 with its own argument, which defaults to 1.
    /// </summary>
    protected float mAniOverProgress = 0.9f;
    protected string mDelayAniName = string.Empty;
    public Animator mAnimator;
    protected int mLoopCount = 0;
    /// <summary>
    /// Stays false until the first PlayAnimation, so Update reports nothing before then.
    /// </summary>
    protected bool mOpenStateTest = false;
    /// <summary>
    /// These three arrays are indexed by layer and sized to the Animator's layer count in
    /// InitAnimator.
    /// </summary>
    protected string[] mLastStateName;
    protected bool[] mLayerStateIsInTranslated;
    protected AnimatorStateInfo[] mLastAnimatorStateInfo;

    private void Awake()
    {
        InitAnimator();
    }

    private void Update()
    {
        // Subclasses get OnPreTick before completion checks and OnTick after them, on every frame.
        OnPreTick();
        if (mOpenStateTest && mAnimator != null)
        {
            int layerCount = mAnimator.layerCount;
            for (int i = 0; i < layerCount; ++i)
            {
                bool isCompleted = false;
                if (mAnimator.IsInTransition(i))
                {
                    AnimatorStateInfo nextAnimatorStateInfo = mAnimator.GetNextAnimatorStateInfo(i);
                    // When the layer starts moving away from the tracked state, the current state
                    // is recorded and the layer is flagged as leaving it, once per transition.
                    if (mLayerStateIsInTranslated[i] == false && !nextAnimatorStateInfo.IsName(mLastStateName[i]))
                    {
                        mLastAnimatorStateInfo[i] = mAnimator.GetCurrentAnimatorStateInfo(i);
                        if (mLastAnimatorStateInfo[i].IsName(mLastStateName[i]))
                        {
                            mLayerStateIsInTranslated[i] = true;
                        }
                    }
                }
                else
                {
                    var currentAnimatorStateInfo = mAnimator.GetCurrentAnimatorStateInfo(i);
                    // A transition that left the tracked state has ended, so it counts as
                    // completed even if the normalizedTime threshold was never reached.
                    if (mLayerStateIsInTranslated[i] == true)
                    {
                        mLayerStateIsInTranslated[i] = false;
                        isCompleted = true;
                    }
                    else if (currentAnimatorStateInfo.IsName(mLastStateName[i]) && !mLastAnimatorStateInfo[i].IsName(mLastStateName[i]))
                    {
                        // Completion needs normalizedTime above aniOverProgress times loopCount;
                        // with the defaults 1 and 1 the state must pass one full cycle, and with
                        // 0.9 and 2 it fires once normalizedTime passes 1.8. The threshold is
                        // shared by all layers and set by the last PlayAnimation call. The state
                        // kept here marks it reported, until PlayAnimation plays it again.
                        if (currentAnimatorStateInfo.normalizedTime > mAniOverProgress * mLoopCount)
                        {
                            isCompleted = true;
                            mLastAnimatorStateInfo[i] = currentAnimatorStateInfo;
                        }
                    }
                }

                if (isCompleted)
                {
                    // Events fire in a fixed order: the parameterless one, then the named one,
                    // then the virtual hook.
                    mLayerStateIsInTranslated[i] = false;
                    if (OnAnimationCompleted != null)
                    {
                        OnAnimationCompleted();
                    }
                    if (OnAnimationCompletedWithName != null)
                    {
                        OnAnimationCompletedWithName(mLastStateName[i], this);
                    }
                    OnNotifyAnimationCompleted(mLastStateName[i]);
                }
            }
        }
        OnTick();
    }

    /// <summary>
    /// Overrides must still create the three per-layer arrays, because Update and PlayAnimation
    /// index them without checks.
    /// </summary>
    protected virtual void InitAnimator()
    {
        mAnimator = gameObject.GetComponent<Animator>();
        mLastStateName = new string[mAnimator.layerCount];
        mLastAnimatorStateInfo = new AnimatorStateInfo[mAnimator.layerCount];
        mLayerStateIsInTranslated = new bool[mAnimator.layerCount];
        for (int i = 0; i < mAnimator.layerCount; ++i)
        {
            mLayerStateIsInTranslated[i] = false;
            mLastStateName[i] = string.Empty;
        }
    }

    protected virtual void OnTick()
    {

    }

    protected virtual void OnPreTick()
    {

    }

    protected virtual void OnNotifyAnimationCompleted(string name)
    {

    }

    /// <summary>
    /// Called through Invoke by method name, so renaming it would stop delayed plays.
    /// </summary>
    protected void DelayPlay()
    {
        PlayAnimation(mDelayAniName);
    }

    public void DelayPlayAnimation(float delay, string name)
    {
        // Only one pending name is kept: two calls before the first delay runs out both play the
        // second name.
        mDelayAniName = name;
        Invoke("DelayPlay", delay);
    }

    /// <summary>
    /// default循环1次
    /// </summary>
    public virtual bool PlayAnimation(string name, float transitionDuration = 0.1f, int loopCount = 1, float aniOverProgress=1f, bool canOverplay = true, int layerIndex = 0)
    {
        if (mAnimator != null)
        {
            if (canOverplay == false && IsPlaying(name))
            {
                return false;
            }

            // Playing the same state again restarts it from time 0, because a cross-fade into the
            // state already playing would not restart it.
            if (mLastStateName[layerIndex] == name)
            {
                mAnimator.Play(name, layerIndex, 0);
            }
            else
            {
                mAnimator.CrossFade(name, transitionDuration);
            }
             
            mLastStateName[layerIndex] = name;
            mAniOverProgress = aniOverProgress;
            mLoopCount = loopCount;
            // Turning tracking on lets Update report completion, once for each play of the state.
            mOpenStateTest = true;
            mLayerStateIsInTranslated[layerIndex] = false;
            // A fresh state info cannot match the tracked name, so completion can be reported
            // again for this play.
            mLastAnimatorStateInfo[layerIndex] = new AnimatorStateInfo();
            return true;
        }
        return false;
    }

    public virtual void StopAnimation()
    {
        if (mAnimator != null)
        {
        }
    }

    /// <summary>
    /// During a transition the name counts as playing if it is either the source or the destination
    /// state.
    /// </summary>
    public bool IsPlaying(string name, int layerIndex = 0)
    {
        bool isPlaying = false;
        if (mAnimator != null)
        {
            if (mAnimator.IsInTransition(layerIndex))
            {
                AnimatorStateInfo nextAnimatorStateInfo = mAnimator.GetNextAnimatorStateInfo(layerIndex);
                AnimatorStateInfo animatorStateInfo = mAnimator.GetCurrentAnimatorStateInfo(layerIndex);
                if (animatorStateInfo.IsName(name) || nextAnimatorStateInfo.IsName(name))
                {
                    isPlaying = true;
                }
            }
            else
            {
                AnimatorStateInfo animatorStateInfo = mAnimator.GetCurrentAnimatorStateInfo(layerIndex);
                if (animatorStateInfo.IsName(name))
                {
                    isPlaying = true;
                }
            }
        }
        return isPlaying;
    }

    public void PauseAnimation()
    {
        if (mAnimator != null)
        {
            // Speed 0 freezes every layer; ResumeAnimation then sets speed to 1, so any other
            // speed set before the pause is lost.
            mAnimator.speed = 0;
        }
    }

    public void ResumeAnimation()
    {
        if (mAnimator != null)
        {
            mAnimator.speed = 1;
        }
    }
}
