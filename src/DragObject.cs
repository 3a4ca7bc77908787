// The game's DragObject: an object the player touches and drags. It turns the NGUI messages sent
// to it (OnPress, OnDrag, OnClick) into its events, follows the finger (the screen delta taken
// into world space through the UI camera) and, when let go after a drag, goes back to where the
// touch began. A handler that answers true to OnTouchEnd keeps it where it was let go.
using UnityEngine;
using DG.Tweening;

public class DragObject : NGUIClickReceiver
{
    public delegate bool EventClick(DragObject sender);
    public delegate bool EventTouchBegin(DragObject sender);
    public delegate bool EventTouchEnd(DragObject sender);
    public delegate bool EventMoving(DragObject sender, Vector2 delta);
    public delegate bool EventGoBack(DragObject sender);

    public event EventClick OnClick;
    public event EventTouchBegin OnTouchBegin;
    public event EventMoving OnMoving;
    // Raised on letting go after a drag, before OnTouchEnd.
    public event EventTouchEnd OnMoveEnd;
    public event EventTouchEnd OnTouchEnd;
    // Raised when it is back where the touch began.
    public event EventGoBack OnGoBack;

    public int Tag;
    // Dragging moves the object; without it the drag is only reported.
    public bool CanDragMove = true;
    // Eases after the finger instead of keeping under it.
    public bool IsSmoothMove = false;
    // No growing while held.
    public bool NoTouchEffect = false;
    // Added to the depth of its widgets while held, so it is drawn over its neighbours.
    public int TouchIncreaseZorder = 10;

    protected bool mHasFocus = false;
    protected bool mFocusRemoved = false;
    protected bool mIsMoved = false;
    protected bool mIsGoingBack = false;
    protected Tweener mBackTween;
    // Local positions: where the touch began, and where the finger has dragged it.
    protected Vector3 mStartPos;
    protected Vector3 mRealPos;
    protected Vector3 mTouchScale;

    void Awake()
    {
        mStartPos = mRealPos = transform.localPosition;
    }

    void Update()
    {
        if (IsSmoothMove && mHasFocus && !mIsGoingBack)
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, mRealPos, Mathf.Min(1f, Time.deltaTime * 15f));
        }
    }

    void OnPress(bool isPressed)
    {
        if (!enabled)
        {
            return;
        }
        if (isPressed)
        {
            if (mIsGoingBack)
            {
                // Caught on its way back: the touch keeps the old start.
                mBackTween.Kill();
                mIsGoingBack = false;
            }
            else
            {
                mStartPos = transform.localPosition;
            }
            mRealPos = transform.localPosition;
            mHasFocus = true;
            mFocusRemoved = false;
            mIsMoved = false;
            ShowTouchEffect(true);
            if (OnTouchBegin != null)
            {
                OnTouchBegin(this);
            }
        }
        else if (mHasFocus)
        {
            mHasFocus = false;
            ShowTouchEffect(false);
            if (mIsMoved && OnMoveEnd != null)
            {
                OnMoveEnd(this);
            }
            bool stay = OnTouchEnd != null && OnTouchEnd(this);
            if (CanDragMove && mIsMoved && !stay && !mIsGoingBack)
            {
                GoBack(true);
            }
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (!enabled || !mHasFocus || mIsGoingBack)
        {
            return;
        }
        mIsMoved = true;
        if (CanDragMove)
        {
            Camera cam = UICamera.mainCamera;
            Transform parent = transform.parent;
            Vector3 world = parent != null ? parent.TransformPoint(mRealPos) : mRealPos;
            world = cam.ScreenToWorldPoint(cam.WorldToScreenPoint(world) + new Vector3(delta.x, delta.y, 0f));
            SetRealPos(parent != null ? parent.InverseTransformPoint(world) : world);
        }
        if (OnMoving != null)
        {
            OnMoving(this, delta);
        }
    }

    protected override void Clicked()
    {
        if (enabled && !mFocusRemoved && OnClick != null)
        {
            OnClick(this);
        }
    }

    public Vector3 GetRealPos()
    {
        return mHasFocus ? mRealPos : transform.localPosition;
    }

    public void SetRealPos(Vector3 localPos)
    {
        mRealPos = localPos;
        if (!IsSmoothMove)
        {
            transform.localPosition = localPos;
        }
    }

    // Back to where the touch began, eased or at once; the rest of the drag no longer moves it.
    public void GoBack(bool isSmooth)
    {
        mIsGoingBack = true;
        mRealPos = mStartPos;
        if (isSmooth)
        {
            mBackTween = transform.DOLocalMove(mStartPos, 0.3f);
            mBackTween.SetEase(Ease.OutCubic).OnComplete(BackOver);
        }
        else
        {
            transform.localPosition = mStartPos;
            BackOver();
        }
    }

    // The rest of this touch (drag, release, click) is ignored.
    public void RemoveEventFocus()
    {
        if (mHasFocus)
        {
            mHasFocus = false;
            ShowTouchEffect(false);
        }
        mFocusRemoved = true;
    }

    protected void BackOver()
    {
        mIsGoingBack = false;
        if (OnGoBack != null)
        {
            OnGoBack(this);
        }
    }

    protected void ShowTouchEffect(bool isTouched)
    {
        if (!NoTouchEffect)
        {
            if (isTouched)
            {
                mTouchScale = transform.localScale;
            }
            transform.localScale = isTouched ? mTouchScale * 1.1f : mTouchScale;
        }
        UIWidget[] widgets = GetComponentsInChildren<UIWidget>();
        for (int i = 0; i < widgets.Length; ++i)
        {
            widgets[i].depth += isTouched ? TouchIncreaseZorder : -TouchIncreaseZorder;
        }
    }
}
