/*
 * Wraps the princess role registered under id "1001" so the player can turn it by dragging. Awake
 * finds the "Bip001" bone root and adds an animator entity. Start adds a trigger collider and a
 * drag handler; horizontal drag moves a target yaw that is eased toward with HOTween. ResetLookAt
 * eases back to the yaw recorded at setup, and two public methods relay incoming calls to events.
 */
using UnityEngine;

using DG.Tweening;
using TORVILOR;
using Holoville.HOTween;
using Holoville.HOTween.Core;


public class P001Role : PrincessRole {

    public event ED_Void OnPoseEnding;
    public event ED_Void OnAniFinish;
    protected bool mIsMoved;
    /// <summary>
    /// Target yaw in degrees, accumulated across drags; mOrginAngle keeps the yaw read when touch
    /// handling was set up, for ResetLookAt.
    /// </summary>
    protected float mRoleAngle;
    protected float mOrginAngle;
    protected AnimatorEntity mAnimatorEntity;

    public static P001Role Replace(GameObject go)
    {
        return PrincessRole.Replace<P001Role>("1001", go);
    }

    public AnimatorEntity OldAnimatorEntity
    {
        get
        {
            return mAnimatorEntity;
        }
    }

    protected override void SuperAwake()
    {
        // Assigned before base.SuperAwake so the bone root is already set while the base code
        // runs.
        BonesRoot = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Bip001");
        base.SuperAwake();
        mAnimatorEntity = gameObject.AddComponent<AnimatorEntity>();
        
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
        BoxCollider bCollider = gameObject.AddComponent<BoxCollider>();
        // A box 2.3 tall centred 1.2 up covers local Y from -0.05 to 2.35; being a trigger it only
        // catches touches.
        bCollider.size = new Vector3(1, 2.3f, 1);
        bCollider.center = new Vector3(0, 1.2f, 0);
        bCollider.isTrigger = true;

        DragObject dObject = gameObject.AddComponent<DragObject>();
        dObject.NoTouchEffect = true;
        dObject.CanDragMove = false;
        dObject.OnTouchBegin += OnTouchSelfBegin;
        dObject.OnTouchEnd += OnTouchSelfEnd;
        dObject.OnMoving += OnMoveSelf;
        // Read after base.SuperStart, so the restored angle is the yaw at that moment.
        mRoleAngle = transform.localRotation.eulerAngles.y;
        mOrginAngle = mRoleAngle;
    }

    protected bool OnTouchSelfBegin(DragObject sender)
    {
        mIsMoved = false;
        return false;
    }
    protected bool OnMoveSelf(DragObject sender, Vector2 delta)
    {
        mIsMoved = true;
        // Example: delta.x 100 clamps to 60 and lowers the yaw by 15 degrees; delta.x -20 raises
        // it by 5.
        delta.x = Mathf.Clamp(delta.x, -60, 60);
        mRoleAngle -= delta.x / 4;
        // Killing the running tween makes each 0.15 s rotation start from the current pose instead
        // of competing with the previous one.
        HOTween.Kill(transform);
        HOTween.To(transform, 0.15f, "localRotation", Quaternion.Euler(0, mRoleAngle, 0));
        
        return false;
    }
    protected bool OnTouchSelfEnd(DragObject sender)
    {
        return true;
    }

    public void ResetLookAt()
    {
        mRoleAngle = mOrginAngle;
        HOTween.Kill(transform);
        HOTween.To(transform, 0.6f, "localRotation", Quaternion.Euler(0, mRoleAngle, 0));
    }

    /// <summary>
    /// The string argument is ignored; the event fires only when it has subscribers.
    /// </summary>
    public void PoseEnding(string _arg1)
    {
        if (OnPoseEnding != null)
            OnPoseEnding();
    }

    public void AniFinish(string _arg1)
    {
        if (OnAniFinish != null)
            OnAniFinish();
    }

}
