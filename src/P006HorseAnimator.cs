/*
 * Turns the horse Animator's layer 0 state enter and exit events, received through an added
 * StateMachineBehaviour4DotX, into onAniCallBack events. It also writes back the Progress and
 * TrainingType integer parameters that move the controller along. Stay states enable the tap
 * nodes, lose states report failure on exit, and leaving aniHappy either advances TrainingType or
 * reports the finish. Layer 1 is blended in only while aniLoopStay plays.
 */
using UnityEngine;
using DG.Tweening;

public class P006HorseAnimator : MonoBehaviour 
{
	/// <summary>
	/// 动画类型
	/// </summary>
	public enum E_P006HorseAniType 
	{
		eNone = 0,				//无
		eEnableTouchNodeManager,		//启用TouchNodeManager
		eDisenableTouchNodeManager,		//禁用TouchNodeManager
		eTrainingFailure,		//训练失败
		eTrainingSuccess,		//训练成功
		eFinish,				//完成
	};
	/// <summary>
	/// 动画事件回调
	/// </summary>
	public delegate void AniCallBack(E_P006HorseAniType aniType);

	/// <summary>
	/// Public so the scene can set speed and parameters on the Animator directly.
	/// </summary>
	[HideInInspector]
	public Animator mAnimator; 
	protected StateMachineBehaviour4DotX mAnimatorStateMachine;
	
	public event AniCallBack onAniCallBack;
	
	void Awake()
	{
		mAnimator = gameObject.GetComponent<Animator>();
		mAnimatorStateMachine = gameObject.AddComponent<StateMachineBehaviour4DotX>();
		mAnimatorStateMachine.onStateEnter += new StateMachineBehaviour4DotX.EventSMB4DotX(OnAnimatorStateEnter);
		mAnimatorStateMachine.onStateExit += new StateMachineBehaviour4DotX.EventSMB4DotX(OnAnimatorStateExit);
	}

	void Start()
	{}

	void Update()
	{}

	/// <summary>
	/// 动画播放开始
	/// </summary>
	protected void OnAnimatorStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// A listener must be on onAniCallBack before a stay state is entered or a lose or aniHappy
		// state is left, as it is called directly.
		if (layerIndex == 0)
		{
			if (stateInfo.IsName("aniStandLose") || stateInfo.IsName("aniHoofLose") || stateInfo.IsName("aniLoopLose"))
			{
				mAnimator.SetInteger("Progress", 1);
			}
			else if(stateInfo.IsName("aniStandStay") || stateInfo.IsName("aniHoofStay"))
			{
                onAniCallBack(E_P006HorseAniType.eEnableTouchNodeManager);
				mAnimator.SetInteger("Progress", 2);
			}
			else if (stateInfo.IsName("aniLoopStay"))
			{
                onAniCallBack(E_P006HorseAniType.eEnableTouchNodeManager);
				mAnimator.SetInteger("Progress", 2);
                // Layer 1 is faded in over 0.2s during the loop stay state. On exit the fade is
                // stopped and the weight set back to 0 at once.
                DG.Tweening.Tween tween = DOTween.To(() => { return mAnimator.GetLayerWeight(1); }, value => { mAnimator.SetLayerWeight(1, value); }, 1, 0.2f);
                tween.SetEase(Ease.OutExpo);
                tween.SetId(mAnimator);
                
			}
		}
	}

	/// <summary>
	/// 动画播放完毕
	/// </summary>
	protected void OnAnimatorStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (layerIndex == 0)
		{
			if(stateInfo.IsName("aniHappy"))
			{
				int trainingType = mAnimator.GetInteger("TrainingType");
				// Leaving aniHappy at TrainingType 3 reports eFinish, and any other value reports
				// eTrainingSuccess; in both cases TrainingType is raised by one.
				if (trainingType == 3)	//完成训练
				{
					onAniCallBack(E_P006HorseAniType.eFinish);
				}
				else
				{
                    onAniCallBack(E_P006HorseAniType.eTrainingSuccess);
				}
				mAnimator.SetInteger("TrainingType", trainingType + 1);
				mAnimator.SetInteger("Progress", 1);

			}
			else if (stateInfo.IsName("aniStandLose") || 
			         stateInfo.IsName("aniHoofLose") || 
			         stateInfo.IsName("aniLoopLose"))
			{
				mAnimator.SetInteger("Progress", 1);
                onAniCallBack(E_P006HorseAniType.eTrainingFailure);
			}
			else if(stateInfo.IsName("aniLoopStay"))
			{
				// Kills the fade by the id set on entry, so a half-finished fade cannot raise the
				// weight again after this reset.
				DOTween.Kill(mAnimator);
				mAnimator.SetLayerWeight(1, 0);
			}
		}
	}

	/// <summary>
	/// 通过参数设置动画
	/// </summary>
	/// <param name="name">参数名称</param>
	/// <param name="value">参数值</param>
	/// <param name="canOverplay">能被覆盖掉</param>
	public bool SetAnimatorByParam(string name, int value, bool canOverplay = true)
	{
		if (mAnimator != null)
		{
			// Returns false, leaving the parameter unchanged, when there is no Animator, or when
			// canOverplay is false and GameUtils.IsPlaying reports name on layer 0.
			if (!canOverplay && GameUtils.IsPlaying(mAnimator, name, 0))
			{
				return false;
			}
			mAnimator.SetInteger(name, value);
			return true;
		}
		return false;
	}



}
