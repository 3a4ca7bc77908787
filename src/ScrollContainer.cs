// The game's ScrollContainer: the tabbed item list of P001, P002 and P005. It holds one tab
// (a ScrollCheckBox "Type_<Type>", whose buttons are "Tab_<Type>" and "Tab_<Type>_On") and one
// page ("Page_<Type>") for each Type of its group's ScrollItemTemplate entries; a page's
// ScrollItems are made the first time it is shown. It passes the items' events on, asks the scene
// (OnQueryItem) which key of the shown Type is chosen, and works the items' states out on the
// next frame after RefreshCurScrollList. It takes no item taps while disabled (the scenes disable
// it until it has slid in, MoveComplete).
using System.Collections.Generic;
using UnityEngine;

public class ScrollContainer : DirtyObject
{
    public delegate string EventQueryItem(string itemType);
    public delegate void EventTypeChange(string itemType);

    public event ScrollItem.EventItem OnItemClick;
    public event ScrollItem.EventItem OnItemDragOut;
    public event ScrollItem.EventItem OnItemTouchBegin;
    public event ScrollItem.EventItem OnItemTouchEnd;
    public event EventQueryItem OnQueryItem;
    public event EventTypeChange OnTypeChange;

    protected const string ItemPrefabPath = "UI/Prefabs/Base/ScrollItem";
    protected const float ItemSpace = 120f;

    protected List<string> mTypes;
    protected string mCurItemType = string.Empty;
    protected Dictionary<string, GameObject> mPages = new Dictionary<string, GameObject>();
    protected Dictionary<string, List<ScrollItem>> mItems = new Dictionary<string, List<ScrollItem>>();

    public string CurItemType
    {
        get
        {
            Build();
            return mCurItemType;
        }
    }

    public void MoveComplete()
    {
        Build();
        enabled = true;
        Dirty();
    }

    public void RefreshCurScrollList()
    {
        Dirty();
    }

    protected override void OnDoRefresh()
    {
        base.OnDoRefresh();
        Build();
        if (mCurItemType == string.Empty)
        {
            return;
        }
        string selected = OnQueryItem != null ? OnQueryItem(mCurItemType) : string.Empty;
        List<ScrollItem> items = GetItems(mCurItemType);
        for (int i = 0; i < items.Count; ++i)
        {
            items[i].RefreshState(selected);
        }
    }

    protected void Build()
    {
        if (mTypes != null)
        {
            return;
        }
        // The prefab's tab set is not in the project; the container's name gives its group.
        string group = name.StartsWith("Horse") ? "HorseDress" : name.StartsWith("Photo") ? "TakePhotos" : "PrincessDress";
        mTypes = new List<string>();
        foreach (ScrollItemTemplate tem in ScrollItemTemplate.Dic().Values)
        {
            if (tem.LockType == group && !mTypes.Contains(tem.Type))
            {
                mTypes.Add(tem.Type);
            }
        }
        GameObject types = WJUtils.FindGameObjectByName(gameObject, "Types");
        for (int i = 0; i < mTypes.Count; ++i)
        {
            string type = mTypes[i];
            GameObject tab = WJUtils.FindGameObjectByName(types, "Type_" + type);
            ScrollCheckBox box = tab.GetComponent<ScrollCheckBox>();
            box.ScrollItemKey = type;
            box.UnSelectedButton = WJUtils.FindComponent<UIButton>(tab, "Tab_" + type);
            box.SelectedButton = WJUtils.FindComponent<UIButton>(tab, "Tab_" + type + "_On");
            box.TargetPage = mPages[type] = WJUtils.FindGameObjectByName(gameObject, "Page_" + type);
            box.IsSelected = i == 0;
            box.OnClick += OnClickType;
        }
        if (mTypes.Count > 0)
        {
            mCurItemType = mTypes[0];
        }
    }

    protected List<ScrollItem> GetItems(string type)
    {
        List<ScrollItem> items;
        if (!mItems.TryGetValue(type, out items))
        {
            items = new List<ScrollItem>();
            foreach (ScrollItemTemplate tem in ScrollItemTemplate.Dic().Values)
            {
                if (tem.Type == type)
                {
                    ScrollItem item = ScrollItem.Generate(ItemPrefabPath, tem.key, mPages[type].transform,
                        Vector3.down * ItemSpace * items.Count, new Vector2(60f, 60f));
                    item.mContainer = this;
                    item.OnClick += (sender) => Raise(OnItemClick, sender);
                    item.OnDragOut += (sender) => Raise(OnItemDragOut, sender);
                    item.OnTouchBegin += (sender) => Raise(OnItemTouchBegin, sender);
                    item.OnTouchEnd += (sender) => Raise(OnItemTouchEnd, sender);
                    items.Add(item);
                }
            }
            mItems[type] = items;
        }
        return items;
    }

    protected void Raise(ScrollItem.EventItem handler, ScrollItem sender)
    {
        if (enabled && handler != null)
        {
            handler(sender);
        }
    }

    protected void OnClickType(ScrollCheckBox sender)
    {
        if (sender.ScrollItemKey != mCurItemType)
        {
            mCurItemType = sender.ScrollItemKey;
            Dirty();
            if (OnTypeChange != null)
            {
                OnTypeChange(mCurItemType);
            }
        }
    }
}
