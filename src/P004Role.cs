/*
 * A princess character that turns about its vertical axis when dragged horizontally, tweening its
 * local rotation with HOTween. ResetLookAt tweens it back to the angle it had when touch handling
 * was set up. The touch collider is a thin upright box.
 */
using UnityEngine;
using Holoville.HOTween;

public class P004Role : PrincessRole
{
    protected bool mIsMoved;
	protected AnimatorEntity mAnimatorEntity;
	protected float mRoleAngle;
	protected float mOrginAngle;
	
	public static P004Role Replace(GameObject go)
	{
		return Replace<P004Role>("1001", go);
	}
	
	public AnimatorEntity OldAnimatorEntity
	{
		get { return mAnimatorEntity; }
	}
	
	protected override void SuperAwake()
	{
		BonesRoot = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "Bip001");
		base.SuperAwake();
		mAnimatorEntity = this.gameObject.AddComponent<AnimatorEntity>();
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
	
	protected void InitTouchEvent()
	{
		BoxCollider boxCollider = this.gameObject.AddComponent<BoxCollider>();
		boxCollider.size = new Vector3(0.4f,2.5f,0.4f);
		boxCollider.center = new Vector3(0,1.5f,0);
		boxCollider.isTrigger = true;
		
		DragObject dragObject = this.gameObject.AddComponent<DragObject>();
		dragObject.NoTouchEffect = true;
		dragObject.CanDragMove = false;
		dragObject.OnTouchBegin += OnTouchSelfBegin;
		dragObject.OnTouchEnd += OnTouchSelfEnd;
		dragObject.OnMoving += OnMoveSelf;
		
		mRoleAngle = this.transform.localRotation.eulerAngles.y;
		mOrginAngle = mRoleAngle;
	}
	
	protected bool OnTouchSelfBegin(DragObject sender)
	{
		// Reset at each touch start, so it shows whether the current touch has dragged.
		mIsMoved = false;
		return false;
	}
	
	protected bool OnMoveSelf(DragObject sender, Vector2 delta)
	{
		mIsMoved = true;
		// Example: delta.x = 100 is clamped to 60, which turns the role by -15 degrees; dragging
		// right lowers the angle.
		delta.x = Mathf.Clamp(delta.x, -60, 60);
		
		mRoleAngle -= delta.x / 4;

		// Killing the running tween first lets each drag step restart a short 0.15 s tween from
		// the current rotation.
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
	
	public Material GetEyelashMaterial()
	{
		// Reads index 4 of the eyelash renderer's materials array, so that renderer must have at
		// least five materials.
		return mLocationMaterialsObject[E_DressUpType.Eyelash].renderer.materials[4];
	}
}
