// The game's CoinStore: the coin-package pop-up (modelled on Store) holding the CoinStoreItems
// "Package_0".."Package_2", which register themselves in StoreItems; a purchase or restore
// refreshes them. "Close" shuts it.
using System.Collections.Generic;
using UnityEngine;

public class CoinStore : PopupBoxBase
{
    [HideInInspector]
    public List<CoinStoreItem> StoreItems = new List<CoinStoreItem>();

    public static void ShowDialog()
    {
        WJUtils.InstantiatePrefab("UI/Prefabs/Base/CoinStore", GameObject.Find("UI Root/Screen_Center"), true).GetComponent<CoinStore>();
    }

    protected override void SuperAwake()
    {
        base.SuperAwake();
        for (int i = 0; i < 3; ++i)
        {
            WJUtils.FindComponent<CoinStoreItem>(gameObject, "Package_" + i);
        }
        WJUtils.FindComponent<UIButton>(gameObject, "Close").onClick.Add(new EventDelegate(OnClickClose));
        Show(null, PopupMode.ScaleOutbackWithAlpha);
    }

    protected void OnClickClose()
    {
        Hide(null, true);
    }

    public void OnNotifyIapCallback(int callbackTag, string callbackValue)
    {
        if (callbackTag == Store.PURCHASED_TAG || (callbackTag == Store.RESTORE_TAG && callbackValue == "R"))
        {
            for (int i = 0; i < StoreItems.Count; ++i)
            {
                StoreItems[i].Dirty();
            }
        }
    }
}
