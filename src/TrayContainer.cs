/*
 * Builds a tray of draggable items docked to the bottom-right corner, plus a looping finger hint
 * that points at the horse. Awake finds ControlRoot, BgRoot and the horse, adds a KeepSideWidget,
 * and turns each ControlRoot child into a DragObject whose touch events are forwarded through this
 * class's own events, so one listener serves every item. Item colliders stay off until MoveIn
 * finishes sliding the tray in, and MoveOut turns them off before sliding it out. The other
 * methods use fields set in Awake.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;

public class TrayContainer : MonoBehaviour {
    public GameObject mControlRoot;
    public GameObject mBgRoot;
    public bool mIsFinish;
    public GameObject mTargetFingerPosObj;
    private KeepSideWidget mSideWidget;
    private List<GameObject> mControlItems;
    private GameObject mFingerTip;
    private Vector3 mFingerOriginPos = Vector3.zero;

    public event DragObject.EventTouchBegin OnTouchBegin;

    public event DragObject.EventTouchEnd OnTouchEnd;
    public event DragObject.EventMoving OnMoving;
    public event DragObject.EventGoBack OnGoBack;

    private void Awake()
    {
        mControlRoot = WJUtils.FindGameObjectByName(gameObject, "ControlRoot");
        mBgRoot = WJUtils.FindGameObjectByName(gameObject, "BgRoot");
        mTargetFingerPosObj = WJUtils.FindGameObjectByName(GameObject.Find("Art"), "Horse");
        mIsFinish = false;

        mSideWidget = gameObject.AddComponent<KeepSideWidget>();
        mSideWidget.PlaceToSide(UIAnchor.Side.BottomRight, false);

        mControlItems = new List<GameObject>();
        foreach (Transform item in mControlRoot.transform)
        {
            mControlItems.Add(item.gameObject);
            DragObject dragObj = item.gameObject.AddComponent<DragObject>();
            // Items start undraggable; MoveIn or SetColliderEnable(true) turns them on.
            dragObj.GetComponent<Collider>().enabled = false;
            dragObj.IsSmoothMove = true;
            dragObj.NoTouchEffect = true;
            dragObj.OnTouchBegin += OnTrayContainerTouchBegin;
            dragObj.OnTouchEnd += OnTrayContainerTouchEnd;
            dragObj.OnMoving += OnTrayContainerMoving;
            dragObj.OnGoBack += OnTrayContainerGoback;
        }

        mFingerTip = WJUtils.FindGameObjectByName(mBgRoot, "finger");
        mFingerTip.SetActive(false);
        mFingerOriginPos = mFingerTip.transform.position;
    }

    /// <summary>
    /// Returns the subscriber's result, or false with none; with several subscribers the last one's
    /// return value is what DragObject receives.
    /// </summary>
    protected bool OnTrayContainerTouchBegin(DragObject sender)
    {
        if (OnTouchBegin != null)
            return OnTouchBegin(sender);
        return false;
    }

    protected bool OnTrayContainerTouchEnd(DragObject sender)
    {
        if (OnTouchEnd != null)
            return OnTouchEnd(sender);
        return false;
    }

    protected bool OnTrayContainerMoving(DragObject sender, Vector2 delta)
    {
        if (OnMoving != null)
            return OnMoving(sender, delta);
        return false;
    }

    protected bool OnTrayContainerGoback(DragObject sender)
    {
        if (OnGoBack != null)
            return OnGoBack(sender);
        return false;
    }

    public void SetColliderEnable(bool isEnable)
    {
        foreach (Transform item in mControlRoot.transform)
        {
            DragObject dragObj = item.gameObject.GetComponent<DragObject>();
            if (dragObj != null)
            {
                // Only children carrying a DragObject are changed; each of them needs a Collider
                // as well.
                dragObj.GetComponent<Collider>().enabled = isEnable;
            }
        }
    }

    public void MoveIn(ED_Void callback = null, float delay = 0f)
    {
        // Colliders turn on in the completion callback, after the 0.5 s slide plus any delay, so
        // items can't be grabbed while the tray is still moving.
        mSideWidget.MoveIn(0.5f, Ease.InOutBack, (sender) => {
            SetColliderEnable(true);
            if (callback != null)
                callback();
        }, delay);
    }

    public void MoveOut(ED_Void callback = null, float delay = 0f)
    {
        // Disabled before the slide starts, so nothing can be dragged while the tray leaves.
        SetColliderEnable(false);
        mSideWidget.MoveOut(0.5f, Ease.InOutBack, (sender) => {
            if (callback != null)
                callback();
        }, delay);
    }

    public void SetFingerTipEnable(bool isEnable, float intervaltime = 5)
    {
        if (isEnable)
        {
            mFingerTip.SetActive(false);
            Vector3 targetpos = Vector3.zero;
            // Earlier sequences carry the id mFingerTip, so killing them first keeps two loops
            // from running at once; a hint still running is put back where it started, so a
            // finger caught mid-move is not taken for the start.
            if (DOTween.Kill(mFingerTip) > 0) mFingerTip.transform.position = mFingerOriginPos;
            // The position settled above becomes the home each stroke returns to.
            mFingerOriginPos = mFingerTip.transform.position;
            // The horse's world position goes through the main camera to screen space and back out
            // through the UI camera, so the finger lands over the horse as seen on screen; z is
            // kept so the finger stays on its own plane.
            targetpos = Camera.main.WorldToScreenPoint(mTargetFingerPosObj.transform.position);
            targetpos = UICamera.mainCamera.ScreenToWorldPoint(targetpos);
            targetpos.z = mFingerOriginPos.z;

            Sequence seq = DOTween.Sequence();
            seq.AppendInterval(intervaltime);
            seq.AppendCallback(() =>
            {
                mFingerTip.SetActive(true);
                mFingerOriginPos = mFingerTip.transform.position;
            });
            // Each move is eased on its own; the sequence's waits and pauses keep their time.
            seq.Append(mFingerTip.transform.DOMove(targetpos, 2.5f).SetEase(Ease.InOutSine));
            // After each stroke the finger hides and jumps home, so all three strokes start from
            // the same point.
            seq.AppendCallback(() =>
            {
                mFingerTip.SetActive(false);
                mFingerTip.transform.position = mFingerOriginPos;
            });
            seq.AppendInterval(0.3f);
            seq.AppendCallback(() =>
            {
                mFingerTip.SetActive(true);
            });
            seq.Append(mFingerTip.transform.DOMove(targetpos, 2.5f).SetEase(Ease.InOutSine));
            seq.AppendCallback(() =>
            {
                mFingerTip.SetActive(false);
                mFingerTip.transform.position = mFingerOriginPos;
            });
            seq.AppendInterval(0.3f);
            seq.AppendCallback(() =>
            {
                mFingerTip.SetActive(true);
            });
            seq.Append(mFingerTip.transform.DOMove(targetpos, 2.5f).SetEase(Ease.InOutSine));
            seq.AppendCallback(() =>
            {
                mFingerTip.SetActive(false);
                mFingerTip.transform.position = mFingerOriginPos;
            });
            seq.AppendInterval(0.3f);
            // Each loop lasts intervaltime plus three 2.8 s strokes, 13.4 s with the default 5,
            // and the opening wait repeats on every loop.
            seq.SetLoops(-1);
            // The id lets DOTween.Kill(mFingerTip) in either branch find this sequence.
            seq.SetId(mFingerTip);
        }
        else
        {
            // Hides the finger, stops the loop and puts the finger back at the last recorded home.
            mFingerTip.SetActive(false);
            DOTween.Kill(mFingerTip);
            mFingerTip.transform.position = mFingerOriginPos;
        }
    }
}
