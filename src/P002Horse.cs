/*
 * Makes the horse react to touch: it adds two trigger boxes, a lower body box and a higher box
 * further forward, plus a DragObject whose callbacks drive it. A drag whose first touch point lies
 * more than 2.1 units above the horse's position starts the heart clips aniHeart_A, aniHeart,
 * aniHeart_B; any lower drag turns the horse about its y axis. Ending the heart chain needs both a
 * release and one finished aniHeart, whichever comes last. Random idle variants fire after
 * Random.Range(5, 8) * 2, which is 10, 12 or 14, since the upper bound of the int overload is
 * excluded.
 */
using UnityEngine;
using Holoville.HOTween;
public class P002Horse : HorseRole
{
	protected bool mIsMoved = false;
	
	/// <summary>
	/// Target yaw built up by drags; mOrginAngle keeps the starting yaw for ResetLookAt.
	/// </summary>
	protected float mRoleAngle;

	protected float mOrginAngle;

	protected AnimatorEntity mAnimatorEntity;

	public AnimatorEntity OldAnimatorEntity {
		get {
			return mAnimatorEntity;
		}
	}

	protected string[] RandomIdleArr =  new string[]{ "aniIdle01", "aniSide" };

	/// <summary>
	/// World point where the touch first hit this object; it keeps its old value when the ray
	/// misses.
	/// </summary>
	protected Vector3 touchPos;

	/// <summary>
	/// Set once aniHeart has completed, letting a release end the heart chain.
	/// </summary>
	protected bool AtLessOnce = false;
	protected bool touchOrRatate = false;
	// No touch is held at first, so the first stroke of the head starts the hearts too.
	protected bool TouchEnd = true;

	public RandomIdleController mRandomIdleController;

	protected override void SuperAwake()
	{
		base.SuperAwake();
		this.mAnimatorEntity = gameObject.AddComponent<AnimatorEntity>();
		this.mRandomIdleController = gameObject.AddComponent<RandomIdleController>();
		// Assigning with = replaces any handler already attached to OnTrigger.
		this.mRandomIdleController.OnTrigger = RandomIdle;
		this.mRandomIdleController.intervalTime = Random.Range (5, 8) * 2;
		this.mRandomIdleController.isEnable = true;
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

	private void InitTouchEvent()
	{
		BoxCollider boxCollider = gameObject.AddComponent<BoxCollider>();
		boxCollider.size = new Vector3(1.5f, 1.5f, 2.5f);
		boxCollider.center = new Vector3(0, 1.6f, 0.15f);
		boxCollider.isTrigger = true;

		boxCollider = gameObject.AddComponent<BoxCollider>();
		boxCollider.size = new Vector3(1.2f, 1f, 1.5f);
		boxCollider.center = new Vector3(0, 2.7f, 1.32f);
		boxCollider.isTrigger = true;

		DragObject dragObject = gameObject.AddComponent<DragObject>();
		dragObject.NoTouchEffect = true;
		dragObject.CanDragMove = false;

		dragObject.OnTouchBegin += OnTouchSelfBegin;
		dragObject.OnTouchEnd += OnTouchSelfEnd;
		dragObject.OnMoving += OnMoveSelf;
		dragObject.OnClick += OnClickSelf;

		this.mRoleAngle = transform.localRotation.eulerAngles.y;
		this.mOrginAngle = this.mRoleAngle;
	}

	protected void RandomIdle()
	{
		// Only plain aniIdle is swapped for a variant; the timer is re-armed with a fresh interval
		// on every trigger.
		if (OldAnimatorEntity.IsPlaying("aniIdle")) {
			OldAnimatorEntity.PlayAnimation (RandomIdleArr [Random.Range (0, RandomIdleArr.Length)], 0.1f);
		}

		this.mRandomIdleController.intervalTime = Random.Range (5, 8) * 2;
		this.mRandomIdleController.isEnable = true;
	}

	private bool OnClickSelf(DragObject sender)
	{
		return false;
	}

	private bool OnTouchSelfBegin(DragObject sender)
	{
		Ray ray = Camera.main.ScreenPointToRay(UICamera.currentTouch.pos);
		RaycastHit[] hits = Physics.RaycastAll(ray);
		int i;
		// When several hits belong to this transform the last one wins; both boxes sit on the same
		// transform, so either can supply the point.
		for (i = 0; i < hits.Length; i++)
		{
			if (hits[i].transform.Equals(sender.transform))
			{
				touchPos = hits[i].point;
			}
		}
		mIsMoved = false;
		return false;
	}

	private bool OnMoveSelf(DragObject sender, Vector2 delta)
	{
		if (touchPos.y > this.transform.position.y+2.1f) {
			touchOrRatate = true;
			// The chain starts only from aniIdle and only once per touch, because TouchEnd stays
			// false until release.
			if (OldAnimatorEntity.IsPlaying ("aniIdle") && TouchEnd == true) {
				OldAnimatorEntity.PlayAnimation ("aniHeart_A", 0.1f, 1, 1f, false);
				OldAnimatorEntity.OnAnimationCompleted += GotoHeart;
				TouchEnd = false;
				AtLessOnce = false;
			}
		} else {
			touchOrRatate = false;
			mIsMoved = true;
			// Clamping and dividing by 4 limit a step to 15 degrees, e.g. delta.x = 100 becomes 60
			// and lowers the yaw by 15; killing first keeps only the newest rotation tween.
			delta.x = Mathf.Clamp(delta.x, -60, 60);
			mRoleAngle -= delta.x / 4;
			HOTween.Kill(this.transform);
			HOTween.To(this.transform, 0.15f, "localRotation", Quaternion.Euler(0, mRoleAngle, 0));
		}
		return false;
	}

	private void GotoHeart(){
		OldAnimatorEntity.OnAnimationCompleted -= GotoHeart;
		// After aniHeart_A, aniHeart follows only if aniHeart_A is still the current clip.
		if (OldAnimatorEntity.IsPlaying ("aniHeart_A")) {
			OldAnimatorEntity.PlayAnimation ("aniHeart", 0.1f);
			OldAnimatorEntity.OnAnimationCompleted += PlayOnceEnd;
		}
	}
	private void PlayOnceEnd(){
		OldAnimatorEntity.OnAnimationCompleted -= PlayOnceEnd;
		this.AtLessOnce = true;
		// If the finger was already lifted, aniHeart_B ends the chain here; otherwise
		// OnTouchSelfEnd ends it on release.
		if (OldAnimatorEntity.IsPlaying ("aniHeart") || OldAnimatorEntity.IsPlaying ("aniHeart_A")) {
			if(TouchEnd == true){
				OldAnimatorEntity.PlayAnimation ("aniHeart_B", 0.1f);
				this.mRandomIdleController.intervalTime = Random.Range (5, 8) * 2;
				this.mRandomIdleController.isEnable = true;
			}
		}
	}

	private bool OnTouchSelfEnd(DragObject sender)
	{
		TouchEnd = true;
		if (OldAnimatorEntity.IsPlaying ("aniHeart") || OldAnimatorEntity.IsPlaying ("aniHeart_A")) {
			// Before aniHeart has finished once, the release only sets TouchEnd and PlayOnceEnd
			// ends the chain later.
			if (AtLessOnce == true) {
				OldAnimatorEntity.PlayAnimation ("aniHeart_B", 0.1f);
				this.mRandomIdleController.intervalTime = Random.Range (5, 8) * 2;
				this.mRandomIdleController.isEnable = true;
			}
		}
		return true;
	}

	public void ResetLookAt()
	{
		mRoleAngle = mOrginAngle;
		HOTween.Kill(this.transform);
		// Turns back to the starting yaw over 0.6 s, replacing any drag tween.
		HOTween.To(this.transform, 0.6f, "localRotation", Quaternion.Euler(0, mRoleAngle, 0));
	}

}
