/*
 * Gives the prince a touch-driven turn about y, the same clamp and divide as the horse, plus
 * helpers over its Animator. IsPlaying reports a state as playing when it is the current state, or
 * during a transition when it is either the current or the next one; SetAnimatorByParam writes an
 * int parameter, optionally refusing when that name is playing. A StateMachineBehaviour4DotX
 * forwards state entries, and entering aniIdle sets DressType back to 0. PoseEnding and AniFinish
 * ignore their string argument and only raise OnPoseEnding and OnAniFinish when a handler is
 * attached.
 */
using UnityEngine;
using Holoville.HOTween;

public class P002Role : PrinceRole
{
	protected bool mIsMoved = false;

	protected float mRoleAngle;
	protected float mOrginAngle;

	protected Animator mAnimator;

	protected StateMachineBehaviour4DotX mAnimatorStateMachine;

	public event ED_Void OnPoseEnding;
	public event ED_Void OnAniFinish;

	protected RandomIdleController randomIdleController;

	private string[] idleAnimationArr = { "aniQueer", "aniHope", "aniYield", "aniWow", "aniAkimbo", "aniThinking" };

	public static P002Role Replace(GameObject go)
	{
		return PrinceRole.Replace<P002Role>("1002", go);
	}

	protected override void SuperAwake()
	{
		base.SuperAwake();
		mAnimator = gameObject.GetComponent<Animator>();
		// The added behaviour calls OnAnimatorStateEnter whenever the Animator enters a state.
		mAnimatorStateMachine = gameObject.AddComponent<StateMachineBehaviour4DotX>();
		mAnimatorStateMachine.onStateEnter += OnAnimatorStateEnter;

		this.randomIdleController = gameObject.GetComponent<RandomIdleController>();
		this.randomIdleController.OnTrigger += RandomAnimation;
		// Random idles start off; RandomAnimation is empty, so a trigger does nothing.
		this.randomIdleController.isEnable = false;
	}

	protected override void SuperStart()
	{
		base.SuperStart();
		InitTouchEvent();
	}

	protected override void SuperDestroy()
	{
		base.SuperDestroy();
	}

	// 
	// Private Methods
	// ---------------------------------

	protected void InitTouchEvent()
	{
		BoxCollider boxCollider = gameObject.AddComponent<BoxCollider>();
		boxCollider.size = new Vector3(1.0f, 2.3f, 1.0f);
		boxCollider.center = new Vector3(0, 1.2f, 0);
		boxCollider.isTrigger = true;
		
		DragObject dragObject = gameObject.AddComponent<DragObject>();
		dragObject.NoTouchEffect = true;
		dragObject.CanDragMove = false;
		
		dragObject.OnTouchBegin += OnTouchSelfBegin;
		dragObject.OnTouchEnd += OnTouchSelfEnd;
		dragObject.OnMoving += OnMoveSelf;
		
		// Yaw is read once the object has started, and ResetLookAt returns to it.
		this.mRoleAngle = transform.localRotation.eulerAngles.y;
		this.mOrginAngle = this.mRoleAngle;
	}
	
	
	protected bool OnTouchSelfBegin(DragObject sender)
	{
		mIsMoved = false;
		return false;
	}

	protected bool OnMoveSelf(DragObject sender, Vector2 delta)
	{
		mIsMoved = true;
		// A step is at most 15 degrees: delta.x = -80 clamps to -60 and raises the yaw by 15.
		delta.x = Mathf.Clamp(delta.x, -60, 60);
		mRoleAngle -= delta.x / 4;
		HOTween.Kill(this.transform);
		HOTween.To(this.transform, 0.15f, "localRotation", Quaternion.Euler(0, mRoleAngle, 0));
		return false;
	}
	
	protected bool OnTouchSelfEnd(DragObject sender)
	{

		
		return true;
	}


	public void ResetLookAt()
	{
		mRoleAngle = mOrginAngle;
		HOTween.Kill(this.transform);
		HOTween.To(this.transform, 0.6f, "localRotation", Quaternion.Euler(0, mRoleAngle, 0));
	}
	
	
	public void PoseEnding(string _arg1)
	{
		if (OnPoseEnding != null)
		{
			OnPoseEnding();
		}
	}
	
	
	public void AniFinish(string _arg1)
	{
		if (OnAniFinish != null)
		{
			OnAniFinish();
		}
	}
	
	
	// 检查指定的Animation是否正在播放
	public bool IsPlaying(string name, int layerIndex = 0)
	{		
		bool isPlaying = false;
		// Without an Animator every state reads as not playing.
		if (mAnimator != null)
		{
			// During a cross-fade both ends count, so a state is reported as playing from the
			// moment it is entered until it is fully left.
			if (mAnimator.IsInTransition(layerIndex))
			{
				AnimatorStateInfo next = mAnimator.GetNextAnimatorStateInfo(layerIndex);
				AnimatorStateInfo current = mAnimator.GetCurrentAnimatorStateInfo(layerIndex);
				if (current.IsName(name) || next.IsName(name))
				{
					isPlaying = true;
				}
			}
			else
			{
				AnimatorStateInfo current = mAnimator.GetCurrentAnimatorStateInfo(layerIndex);
				if (current.IsName(name))
				{
					isPlaying = true;
				}
			}
		}		
		return isPlaying;
	}
	
	public bool SetAnimatorByParam(string name, int value, bool canOverplay = true)
	{
		if (mAnimator != null)
		{
			// The parameter name is also checked as a state name; without an Animator the method
			// returns false and writes nothing.
			if(!canOverplay && IsPlaying(name))
			{
				return false;
			}

			mAnimator.SetInteger(name, value);
			return true;
		}
		
		return false;
	}

	protected void OnAnimatorStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if(stateInfo.IsName("aniIdle"))
		{
			// Entering aniIdle sets DressType to 0, so a dress value lasts only until idle is
			// reached.
			mAnimator.SetInteger("DressType", 0);
		}
	}

	protected void RandomAnimation()
	{
		
	}
}
