// The game's ScrollItem: one item of a scroll list, made from its ScrollItemTemplate entry. Its
// icon (named after the item's key) carries a DragObject: a tap is OnClick, dragging it farther
// than the drag value is OnDragOut, and when let go it goes back (OnReturnBack). Its State shows
// as a child mark named after the state; its ScrollContainer works the state out (RefreshState),
// while P004, which makes items itself, sets CurState.
using UnityEngine;

public class ScrollItem : MonoBehaviour
{
    public enum State
    {
        Normal,
        // Got one by one (coins, sign-in gift or video) and not tapped since.
        New,
        Selected,
        // Needs the group's purchase.
        Locked,
        // Needs the group's purchase, or a reward video.
        GetFree,
        // Costs Template.Costed coins.
        Costed,
        // Waits for Template.LevelCondition.
        LevelLimit
    }

    public delegate void EventItem(ScrollItem sender);
    public delegate void EventItemMoving(ScrollItem sender, Vector3 collisionPos);
    public delegate bool EventItemMoveEnd(ScrollItem sender, Vector3 collisionPos);

    public event EventItem OnClick;
    public event EventItem OnDragOut;
    public event EventItem OnTouchBegin;
    public event EventItem OnTouchEnd;
    public event EventItem OnReturnBack;
    // collisionPos: the icon's world position.
    public event EventItemMoving OnMoving;
    public event EventItemMoveEnd OnMoveEnd;

    public ScrollItemTemplate Template;
    public UISprite mIcon;
    // Set while the item waits for its reward video; it takes no taps meanwhile.
    public bool isLockState;

    internal ScrollContainer mContainer;
    protected State mCurState = State.Normal;
    protected GameObject mStateMark;
    protected Vector2 mDragValue;
    protected Vector3 mIconPos;
    protected bool mIsDragOut;

    public string key
    {
        get { return Template.key; }
    }

    public string GetFreeKey
    {
        get { return Template.key; }
    }

    public State CurState
    {
        get { return mCurState; }
        set
        {
            mCurState = value;
            ShowState();
        }
    }

    public static ScrollItem Generate(string prefabPath, string key, Transform parent, Vector3 localPos, Vector2 dragValue)
    {
        GameObject go = NGUITools.AddChild(parent.gameObject, Resources.Load(prefabPath) as GameObject);
        go.name = "Item_" + key;
        go.transform.localPosition = localPos;
        ScrollItem item = go.GetComponent<ScrollItem>();
        item.Init(ScrollItemTemplate.Tem(key), dragValue);
        return item;
    }

    protected void Init(ScrollItemTemplate template, Vector2 dragValue)
    {
        Template = template;
        mDragValue = dragValue;
        mIcon = WJUtils.FindComponent<UISprite>(gameObject, "Icon");
        mIcon.name = key;
        mIcon.spriteName = Template.Icon;
        DragObject drag = mIcon.GetComponent<DragObject>();
        drag.CanDragMove = Template.CanDrag;
        drag.OnTouchBegin += IconTouchBegin;
        drag.OnMoving += IconMoving;
        drag.OnMoveEnd += IconMoveEnd;
        drag.OnTouchEnd += IconTouchEnd;
        drag.OnGoBack += IconGoBack;
        drag.OnClick += IconClick;
        WJUtils.OnGetFreeRewardVideoClose += OnNotifyGetFree;
        ShowState();
    }

    void OnDestroy()
    {
        WJUtils.OnGetFreeRewardVideoClose -= OnNotifyGetFree;
    }

    // The state from the template, the purchases and the progress; selectedKey is the key
    // chosen for this item's Type.
    public void RefreshState(string selectedKey)
    {
        if (!isLockState)
        {
            CurState = WorkOutState(selectedKey);
        }
    }

    protected State WorkOutState(string selectedKey)
    {
        bool own = GameProgressData.Instance.IsPurchasedByCoin(key) || WJUtils.IsGetFreeUnlocked(GetFreeKey);
        bool bought = Common.IsInAppPurchased()
            || WJUtils.IsInAppPurchased(StoreTemplate.Tem(Template.LockType).IapId, StoreTemplate.Tem("GetAll").IapId);
        if (!own && !bought)
        {
            if (Template.IsLocked)
            {
                return Template.CanGetFree && WJUtils.IsGetFreeRewardVideoReady(true) ? State.GetFree : State.Locked;
            }
            if (Template.Costed > 0)
            {
                return State.Costed;
            }
        }
        if (key == selectedKey)
        {
            return State.Selected;
        }
        return own && PlayerPrefs.GetInt("IsNewSign_" + key, 1) == 1 ? State.New : State.Normal;
    }

    protected void ShowState()
    {
        if (mStateMark != null)
        {
            mStateMark.SetActive(false);
        }
        mStateMark = mCurState == State.Normal ? null : WJUtils.FindGameObjectByName(gameObject, mCurState.ToString());
        if (mStateMark != null)
        {
            mStateMark.SetActive(true);
            if (mCurState == State.Costed && mStateMark.GetComponent<UILabel>() != null)
            {
                mStateMark.GetComponent<UILabel>().text = Template.Costed.ToString();
            }
        }
    }

    protected void OnNotifyGetFree(string getFreeKey, int rewarded)
    {
        if (getFreeKey != GetFreeKey)
        {
            return;
        }
        isLockState = false;
        if (rewarded > 0)
        {
            PlayerPrefs.SetInt("IsNewSign_" + key, 1);
            PlayerPrefs.Save();
        }
        if (mContainer != null)
        {
            mContainer.RefreshCurScrollList();
        }
    }

    protected void Raise(EventItem handler)
    {
        if (handler != null)
        {
            handler(this);
        }
    }

    protected bool IconTouchBegin(DragObject sender)
    {
        mIsDragOut = false;
        mIconPos = mIcon.transform.localPosition;
        Raise(OnTouchBegin);
        return false;
    }

    protected bool IconMoving(DragObject sender, Vector2 delta)
    {
        Vector3 offset = sender.GetRealPos() - mIconPos;
        if (!mIsDragOut && !isLockState && (Mathf.Abs(offset.x) > mDragValue.x || Mathf.Abs(offset.y) > mDragValue.y))
        {
            mIsDragOut = true;
            PlayerPrefs.SetInt("IsNewSign_" + key, 0);
            Raise(OnDragOut);
        }
        if (OnMoving != null)
        {
            OnMoving(this, mIcon.transform.position);
        }
        return false;
    }

    protected bool IconMoveEnd(DragObject sender)
    {
        if (OnMoveEnd != null)
        {
            OnMoveEnd(this, mIcon.transform.position);
        }
        return false;
    }

    protected bool IconTouchEnd(DragObject sender)
    {
        Raise(OnTouchEnd);
        return false;
    }

    protected bool IconGoBack(DragObject sender)
    {
        mIsDragOut = false;
        Raise(OnReturnBack);
        return false;
    }

    protected bool IconClick(DragObject sender)
    {
        if (!isLockState && !mIsDragOut)
        {
            PlayerPrefs.SetInt("IsNewSign_" + key, 0);
            Raise(OnClick);
        }
        return false;
    }
}
