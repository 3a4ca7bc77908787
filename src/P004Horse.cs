/*
 * Drives a horse character whose touch reactions, movement and sleep cycle are chained through
 * AnimatorEntity.OnAnimationCompleted handlers, and each handler unsubscribes itself before
 * acting. A tap or drag starts a reaction clip. When it ends, P004Timer.StartToTick schedules
 * PlayTired with 10. PlayTired leads to GoToSleep, which walks to SleepPos and lies down. Movement
 * uses a NavMeshAgent: MoveTo sets the destination, and the CheckMoveEnd coroutine waits for
 * arrival, stops the agent, turns toward FoodTF while eating, then runs onHorseMoveEnd. Helper
 * methods clamp a food drop point between two border markers and pick where the horse should stand
 * to eat.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using DG.Tweening;

public class P004Horse : HorseRole
{
	/// <summary>
	/// Holds the local y rotation read when touch handling is set up; ResetLookAt tweens back to
	/// it.
	/// </summary>
	protected float mRoleAngle;
	protected float mOrginAngle;
	/// <summary>
	/// False while a drag reaction is in progress; PlayOnceEnd only leaves the reaction clip when
	/// this is true again.
	/// </summary>
	protected bool TouchEnd = true;
	protected AnimatorEntity mAnimatorEntity;
	protected string[] RandomIdleArr = {"aniIdle01"};
	[HideInInspector]
	public RandomIdleController mRandomIdleController;
	[HideInInspector]
	public P004Timer mTimer;
	[HideInInspector]
	public NavMeshAgent nav;
	[HideInInspector]
	public Vector3 SleepPos;
	[HideInInspector]
	public Vector3 EatPos;
	[HideInInspector]
	public Transform defaultEatTF;
	[HideInInspector]
	public Transform EatPosWorld;
	[HideInInspector]
	public Transform FoodTF;
	protected Vector3 pendingMovePos;
	protected Vector3 LeftBorderPos;
	protected Vector3 RightBorderPos; 
	protected float FoodPosZ = -4.9f;
	protected float FloorHeight = 0.01221f;
	/// <summary>
	/// CalculateEatPos treats food within MaxHorDis along x as near, and stands HorDeltaDis to its
	/// side.
	/// </summary>
	public float MaxHorDis = 2;
	public float HorDeltaDis = 1f;
	[HideInInspector]
	public bool IsEating;
	/// <summary>
	/// Cleared when a tap or drag starts a reaction and set again by PlayOnceEnd, so OnMoveSelfEnd
	/// only ends a reaction whose clip has completed at least once.
	/// </summary>
	[HideInInspector]
	public bool AtLessOnce;
	protected bool IsNear;
	
	public AnimatorEntity OldAnimatorEntity
	{
		get { return mAnimatorEntity; }
	}
	
	protected override void SuperAwake()
	{
		// Assigned before the base call so it is already set when the base SuperAwake runs.
		BonesRoot = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "Bip001");
		base.SuperAwake();
		mAnimatorEntity = this.gameObject.AddComponent<AnimatorEntity>();
		mTimer = this.gameObject.AddComponent<P004Timer>();
		nav = this.gameObject.AddComponent<NavMeshAgent>();
		nav.speed = 2;
		nav.angularSpeed = 180;
		GameObject art = GameObject.Find("Art");
		SleepPos = WJUtils.FindGameObjectByNameInAllChildren(art, "SleepPos").transform.position;
		LeftBorderPos = WJUtils.FindGameObjectByNameInAllChildren(art, "LeftBorderPos").transform.position;
		RightBorderPos = WJUtils.FindGameObjectByNameInAllChildren(art, "RightBorderPos").transform.position;
		defaultEatTF = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "defaultEatTF").transform;
		EatPosWorld = defaultEatTF.FindChild("EatPosWorld");
	}
	
	protected override void SuperStart()
	{
		base.SuperStart();
		InitTouchEvent();
		AtLessOnce = true;
	}	
	
	protected override void SuperDestroy()
	{
		base.SuperDestroy();
	}
	
	/// <summary>
	/// Runs when RandomIdleController triggers. It swaps in a random idle clip only while aniIdle
	/// plays, then rearms with Random.Range(5,8)*2; the int overload excludes 8, so the interval is
	/// 10, 12 or 14.
	/// </summary>
	protected void RandomIdle()
	{
		if(OldAnimatorEntity.IsPlaying("aniIdle", 0))
		{
			OldAnimatorEntity.PlayAnimation(RandomIdleArr[Random.Range(0, RandomIdleArr.Length)],0.1f,1,1,true,0);
		}
		mRandomIdleController.intervalTime=Random.Range(5,8)*2;
		mRandomIdleController.isEnable =true;
	}
	
	/// <summary>
	/// mRandomIdleController stays null until this runs, and RandomIdle dereferences it.
	/// </summary>
	protected void InitRandomIdle()
	{
		mRandomIdleController = this.gameObject.AddComponent<RandomIdleController>();
		mRandomIdleController.OnTrigger = RandomIdle;
	}
	
	protected void InitTouchEvent()
	{
		BoxCollider boxCollider = this.gameObject.AddComponent<BoxCollider>();
		boxCollider.size = new Vector3(1f,3f,2.65f);
		boxCollider.center = new Vector3(0,1.5f,0.5f);
		boxCollider.isTrigger = true;
		
		DragObject dragObject = this.gameObject.AddComponent<DragObject>();
		dragObject.NoTouchEffect = true;
		dragObject.CanDragMove = false;
		dragObject.OnTouchBegin += OnTouchSelfBegin;
		dragObject.OnTouchEnd += OnTouchSelfEnd;
		dragObject.OnMoving += OnMoveSelf;
		dragObject.OnMoveEnd += OnMoveSelfEnd;
		dragObject.OnClick += OnClickSelf;
		
		mRoleAngle = this.transform.localRotation.eulerAngles.y;
		mOrginAngle = mRoleAngle;
	}
	
	/// <summary>
	/// A tap reacts only while aniIdle plays and the horse isn't eating. StopCoro cancels any walk,
	/// and PlayOnceEnd ends the aniHigh reaction.
	/// </summary>
	bool OnClickSelf(DragObject sender)
	{
		if(!IsEating)
		{
			if(OldAnimatorEntity.IsPlaying("aniIdle", 0))
			{
				StopCoro();
				AtLessOnce = false;
				OldAnimatorEntity.PlayAnimation("aniHigh",0.1f,1,1,true,0);
				OldAnimatorEntity.OnAnimationCompleted += PlayOnceEnd;
				mTimer.IsStart = false;
			}
		}
		return false;
	}
	
	bool OnTouchSelfBegin(DragObject sender)
	{
		return false;
	}
	
	bool OnTouchSelfEnd(DragObject sender)
	{
		return true;
	}
	
	/// <summary>
	/// OnMoving fires repeatedly during a drag. Only the first call starts aniHeart_A, because
	/// after that aniIdle is no longer playing, so GetTouch is not subscribed twice. The timer is
	/// stopped on every call, even while eating.
	/// </summary>
	bool OnMoveSelf(DragObject sender, Vector2 delta)
	{
		if(!IsEating)
		{
			if(OldAnimatorEntity.IsPlaying("aniIdle", 0))
			{
				StopCoro();
				TouchEnd = false;
				AtLessOnce = false;
				OldAnimatorEntity.PlayAnimation("aniHeart_A",0.1f,1,1,true,0);
				OldAnimatorEntity.OnAnimationCompleted += GetTouch;
			}
		}
		
		mTimer.IsStart = false;
		return false;
	}
	
	/// <summary>
	/// On release, a reaction clip still playing is ended here only if it has already completed
	/// once. Otherwise PlayOnceEnd ends it later, now that TouchEnd is true.
	/// </summary>
	bool OnMoveSelfEnd(DragObject sender)
	{
		TouchEnd = true;
		if(OldAnimatorEntity.IsPlaying("aniHeart", 0) || OldAnimatorEntity.IsPlaying("aniHigh", 0) || OldAnimatorEntity.IsPlaying("aniHeart_A", 0))
		{
			if(AtLessOnce)
			{
				// aniHigh returns to aniIdle, and the heart clips finish with aniHeart_B.
				OldAnimatorEntity.PlayAnimation(OldAnimatorEntity.IsPlaying("aniHigh", 0)?"aniIdle":"aniHeart_B",0.1f,1,1,true,0);
				P004Timer.StartToTick(mTimer, PlayTired, 10);
			}
		}
		return false;
	}
	
	void PlayOnceEnd()
	{
		OldAnimatorEntity.OnAnimationCompleted -= PlayOnceEnd;
		AtLessOnce = true;
		if(OldAnimatorEntity.IsPlaying("aniHeart", 0) || OldAnimatorEntity.IsPlaying("aniHigh", 0) || OldAnimatorEntity.IsPlaying("aniHeart_A", 0))
		{
			if (TouchEnd)
			{
				OldAnimatorEntity.PlayAnimation(OldAnimatorEntity.IsPlaying("aniHigh", 0)?"aniIdle":"aniHeart_B",0.2f,1,1,true,0);
				P004Timer.StartToTick(mTimer, PlayTired, 10);
			}
		}
	}
	
	/// <summary>
	/// Chains aniHeart_A into aniHeart, then hands completion to PlayOnceEnd.
	/// </summary>
	void GetTouch()
	{
		mTimer.IsStart = false;
		OldAnimatorEntity.OnAnimationCompleted -= GetTouch;
		if(OldAnimatorEntity.IsPlaying("aniHeart_A", 0))
		{
			OldAnimatorEntity.PlayAnimation("aniHeart",0.1f,1,1,true,0);
			OldAnimatorEntity.OnAnimationCompleted += PlayOnceEnd;
		}
	}
	
	void GoBackIdle()
	{
		OldAnimatorEntity.OnAnimationCompleted -= GoBackIdle;
		P004Timer.StartToTick(mTimer, PlayTired, 10);
		OldAnimatorEntity.PlayAnimation("aniIdle",0.1f,1,1,true,0);
	}
	
	/// <summary>
	/// Eat positions always have z = -3 and clampedPos.z is at least -3, so pos is returned only
	/// when its z is above -3. Example: horse at x=0, pos (3,0,-5) with 3 inside the borders: food
	/// x=3, and the result is (2, FloorHeight, -3).
	/// </summary>
	public Vector3 CalculateMovePos(Vector3 pos)
	{
		Vector3 clampedPos = pos.z < -3? new Vector3(pos.x,pos.y,-3): pos;
		bool isNear;
		Vector3 eatPos = CalculateEatPos(CalculateFoodPos(pos), out isNear); 
		return clampedPos.z > eatPos.z? clampedPos: eatPos;
	}
	
	/// <summary>
	/// The horse stands HorDeltaDis to the side of the food, on the side it is already on, or at
	/// the food's x when closer than that. With defaults, horse x=0 and food x=-4 gives (-3,
	/// FloorHeight, -3) with isNear false.
	/// </summary>
	public Vector3 CalculateEatPos(Vector3 pos, out bool isNear)
	{
		isNear = Mathf.Abs(this.transform.position.x - pos.x) < MaxHorDis;
		if(Mathf.Abs(this.transform.position.x - pos.x) < HorDeltaDis)
		{
			return new Vector3(pos.x, FloorHeight, -3);
		}
		else if(this.transform.position.x < pos.x)
		{
			return new Vector3(pos.x - HorDeltaDis, FloorHeight, -3);
		}
		else
		{
			return new Vector3(pos.x + HorDeltaDis, FloorHeight, -3);
		}
	}
	
	/// <summary>
	/// Clamps x between the two border markers and fixes y and z to the floor and food row.
	/// </summary>
	public Vector3 CalculateFoodPos(Vector3 dropPos)
	{
		if(dropPos.x > RightBorderPos.x)
		{
			return new Vector3(RightBorderPos.x, FloorHeight, FoodPosZ);
		}
		else if(dropPos.x < LeftBorderPos.x)
		{
			return new Vector3(LeftBorderPos.x, FloorHeight, FoodPosZ);
		}
		else
		{
			return new Vector3(dropPos.x, FloorHeight, FoodPosZ);
		}
	}
	
	public Vector3 CalculateFoodPos(Vector3 dropPos, Vector3 screenPoint)
	{
		// Keeps the drop point's screen x, but takes screen y and depth from screenPoint before
		// converting back to world space.
		Vector3 worldPos = Camera.main.WorldToScreenPoint(dropPos);
		worldPos.Set(worldPos.x, screenPoint.y, screenPoint.z);
		worldPos = Camera.main.ScreenToWorldPoint(worldPos);
		if(worldPos.x > RightBorderPos.x)
		{
			worldPos = new Vector3(RightBorderPos.x, FloorHeight, FoodPosZ);
		}
		else if(worldPos.x < LeftBorderPos.x)
		{
			worldPos = new Vector3(LeftBorderPos.x, FloorHeight, FoodPosZ);
		}
		else
		{
			worldPos = new Vector3(worldPos.x, FloorHeight, FoodPosZ);
		}
		if(Mathf.Abs(worldPos.x - this.transform.position.x) < MaxHorDis)
		{
			bool isNear;
			Vector3 eatPos = CalculateEatPos(worldPos, out isNear);
			// When the food is close, it is moved along the line from the eat position so that it
			// ends exactly 2 units away from that position.
			worldPos = eatPos - (eatPos - worldPos).normalized * 2;
		}
			return worldPos;
	}
	
	/// <summary>
	/// Valid area is x in (-5,5) and z in (-6,10); the corner with x &gt; 2 and z &gt; 3.95 also
	/// reports isSleepPos.
	/// </summary>
	public bool IsInmovingRange(Vector3 point, out bool isSleepPos)
	{
		isSleepPos = false;
		if(point.z > -6 && point.z < 10 && point.x > -5 && point.x < 5)
		{
			if(point.x > 2 && point.z > 3.95f)
			{
				isSleepPos = true;
			}
			return true;
		}
		return false;
	}
	
	public void ResetLookAt()
	{
		mRoleAngle = mOrginAngle;
		// Kills running tweens on the transform so the new 1-second rotation doesn't compete with
		// an earlier one.
		HOTween.Kill(this.transform);
		HOTween.To(this.transform,1,"localRotation",Quaternion.Euler(0,mRoleAngle,0));
	}
	
	public void GetUpAndMove(Vector3 targetPos)
	{
		StopCoro();
		// While lying down, the stand-up animation must finish first; WaitForMove then moves to
		// pendingMovePos.
		if(OldAnimatorEntity.IsPlaying("aniDown", 0))
		{
			mTimer.IsStart = false;
			// The pending move is registered only if the stand-up clip actually starts; otherwise
			// the horse doesn't move.
			if(OldAnimatorEntity.PlayAnimation("aniDown_B",0.1f))
			{
				pendingMovePos = targetPos;
				OldAnimatorEntity.OnAnimationCompleted += WaitForMove;
			}
		}
		else
		{
			MoveTo(targetPos);
		}
	}
	
	void WaitForMove()
	{
		OldAnimatorEntity.OnAnimationCompleted -= WaitForMove;
		MoveTo(pendingMovePos);
	}
	
	public delegate void OnHorseMoveEnd();
	[HideInInspector]
	public OnHorseMoveEnd onHorseMoveEnd;
	/// <summary>
	/// Runs at speed 4 only when eating and more than 3 units away; CheckMoveEnd resets the speed
	/// to 2. With isNear, no destination is set and the callback fires without waiting.
	/// onHorseMoveEnd is a shared field, so a later call replaces the pending callback. The default
	/// callback restarts the tired timer and idles.
	/// </summary>
	public void MoveTo(Vector3 targetPos, OnHorseMoveEnd callBack = null, bool isNear = false, float distance = 0.1f)
	{
		IsNear = isNear;
		mTimer.IsStart = false;
		if(IsEating && Vector3.Distance(targetPos, this.transform.position) > 3)
		{
			OldAnimatorEntity.PlayAnimation("aniRun2",0.1f);
			nav.speed = 4;
		}
		else
		{
			OldAnimatorEntity.PlayAnimation("aniWalk",0.1f);
		}
		if(nav.enabled && !isNear)
		{
			nav.SetDestination(targetPos);
		}
		onHorseMoveEnd = callBack == null ? ()=>{P004Timer.StartToTick(mTimer, PlayTired, 10);OldAnimatorEntity.PlayAnimation("aniIdle",0.1f);} : callBack;
		StartCoroutine(CheckMoveEnd(targetPos, distance));
	}	
	
	/// <summary>
	/// When aniTired completes, GoToSleep decides whether to walk to bed.
	/// </summary>
	public void PlayTired()
	{
		OldAnimatorEntity.PlayAnimation("aniTired",0.1f,1,1,true,0);
		OldAnimatorEntity.OnAnimationCompleted += GoToSleep;
	}
	
	public void GoToSleep()
	{
		OldAnimatorEntity.OnAnimationCompleted -= GoToSleep;
		// The horse walks to bed only if an idle clip is playing once aniTired ends; otherwise the
		// cycle stops here.
		if(OldAnimatorEntity.IsPlaying("aniIdle01", 0) || OldAnimatorEntity.IsPlaying("aniIdle", 0))
		{
			MoveTo(SleepPos, ()=>{
			ResetLookAt();
			OldAnimatorEntity.PlayAnimation("aniDown_A",0.1f,1,1,true,0);});
		}
	}
	
	/// <summary>
	/// Polls every frame until within distance, then waits 0.25 s before stopping the agent.
	/// </summary>
	private IEnumerator CheckMoveEnd(Vector3 targetPos, float distance)
	{
		if(!IsNear)
		{
			IsNear = false;
			while(Vector3.Distance(this.transform.position, targetPos) > distance)
			{
				yield return null;
			}
			nav.speed = 2;
			yield return  new WaitForSeconds(0.25f);
			StopMove();
		}
		nav.speed = 2;
		if(IsEating)
		{
			// Only the yaw toward FoodTF is used, so the horse stays upright; FoodTF must be set
			// while eating.
			float targetRotationY = Quaternion.LookRotation(FoodTF.position - this.transform.position).eulerAngles.y;
			Vector3 targetEulerAngles = new Vector3(0,targetRotationY,0);
			// Duration scales with the turn, the short way round, at 120 degrees per second; e.g.
			// 60 degrees takes 0.5 s.
			float turnDuration = Quaternion.Angle(this.transform.rotation, Quaternion.Euler(targetEulerAngles)) / 120;
			Tween turnTween = this.transform.DORotate(targetEulerAngles,turnDuration);
			turnTween.SetEase(Ease.OutSine);
			turnTween.OnComplete(()=>{
				if(onHorseMoveEnd != null)
					onHorseMoveEnd();});
		}
		else
		{
			if(onHorseMoveEnd != null)
				onHorseMoveEnd();
		}
	}
	
	/// <summary>
	/// Stopping every coroutine on this component also cancels a pending CheckMoveEnd, so its
	/// callback never fires.
	/// </summary>
	public void StopCoro()
	{
		StopMove();
		StopAllCoroutines();
	}
	
	protected void StopMove()
	{
		if( nav.enabled)
		{
			nav.Stop();
		}
	}
}
