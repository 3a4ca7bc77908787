/*
 * Drives one store button whose GameObject name is its store template key. Start finds the owning
 * Store and the Price label and Purchased sprite among the children, binds the click, and
 * registers the item in the store's list. A click starts an in-app purchase. Its callback plays
 * sounds, adds coins for a bought GetAll and passes the result on to the store. OnDoRefresh
 * redraws the icon and switches the item between its price and purchased states.
 */
using UnityEngine;

public class StoreItem : DirtyObject
{

    protected UISprite mBackground;
    protected UILabel mPrice;
    protected UISprite mPurchased;
    protected UIButton mButton;
    public Store TargetStore;

    void Start()
    {
        TargetStore = NGUITools.FindInParents<Store>(gameObject);
        mBackground = GetComponent<UISprite>();
        // Both lookups search all children by exact name, so the child objects must keep the names
        // Price and Purchased.
        mPrice = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Price").GetComponent<UILabel>();
        mPurchased = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Purchased").GetComponent<UISprite>();
        mButton = GetComponent<UIButton>();
        // The handler is bound by method name, so renaming OnClickBuy breaks the click without a
        // compile error.
        mButton.onClick.Add(new EventDelegate(this, "OnClickBuy"));
        TargetStore.StoreItems.Add(this);
    }

    protected void OnClickBuy() {
        // The template is looked up by the GameObject name, so that name must match a store
        // template key.
        var tem = StoreTemplate.Tem(gameObject.name);
        // The purchase layer calls back for a failed purchase too (another tag): the 2000 coins
        // come only with a bought GetAll, and the store is notified last for every result.
        WJUtils.InAppPurchase(9002, tem.IapId, delegate(int callbackTag, string callbackValue) { 
            // 点击成功后
            Common.PlaySoundEffect("Common:013");
            // Apart from GetAll, these name checks ignore callbackTag, so the second sound plays
            // for those items whatever the result; a GetAll that was not bought matches no branch
            // and plays only the first sound.
            string storeItemName = gameObject.name;
            if (storeItemName == "GetAll" && callbackTag == Store.PURCHASED_TAG) {
                Common.PlaySoundEffect("Common:015");
                // GetAll，直接获得两千金币
                GameProgressData.Instance.ChangeCoins(2000);
            } else if (storeItemName == "NoAds") {
                Common.PlaySoundEffect("Common:014");
            } else if (storeItemName == "Spa") {
                Common.PlaySoundEffect("Common:014");
            } else if (storeItemName == "TakePhotos") {
                Common.PlaySoundEffect("Common:014");
            } else if (storeItemName == "HorseDress") {
                Common.PlaySoundEffect("Common:014");
            } else if (storeItemName == "HorseFood") {
                Common.PlaySoundEffect("Common:014");
            } else if (storeItemName == "PrincessDress") {
                Common.PlaySoundEffect("Common:014");
            }
            TargetStore.OnNotifyIapCallback(callbackTag, callbackValue);
        });
    }

    /// <summary>
    /// 刷新商店项
    /// </summary>
    protected override void OnDoRefresh()
    {
        base.OnDoRefresh();
        var tem = StoreTemplate.Tem(gameObject.name);
        mBackground.spriteName = tem.Icon;
        mBackground.MakePixelPerfect();
        // All four button states use the icon, so the sprite stays the same on hover, press and
        // disable.
        mButton.disabledSprite = tem.Icon;
        mButton.normalSprite = tem.Icon;
        mButton.hoverSprite = tem.Icon;
        mButton.pressedSprite = tem.Icon;
        var bPurchased = false;
        // An unmatched key only logs an error and leaves bPurchased false, so the item is shown
        // with its price.
        if (tem.key == "GetAll")
        {
            bPurchased = Common.IsInAppPurchased();
        }
        else if (tem.key == "NoAds")
        {
            bPurchased = WJUtils.IsAdsRemoved();
        }
        else if (tem.key == "Spa")
        {
            bPurchased = Common.IsSpaPurchased();
        }
        else if (tem.key == "TakePhotos")
        {
            bPurchased = Common.IsTakePhotosPurchased();
        }
        else if (tem.key == "HorseDress")
        {
            bPurchased = Common.IsHorseDressPurchased();
        }
        else if (tem.key == "HorseFood")
        {
            bPurchased = Common.IsHorseFoodPurchased();
        }
        else if (tem.key == "PrincessDress")
        {
            bPurchased = Common.IsPrincessDressPurchased();
        }
        else {
            Debug.LogError("商店项名字错误，不是一个商店项！！！");
        }
        if (bPurchased)
        {
            // Turning the collider off stops further clicks on an item that is already owned.
            collider.enabled = false;
            mPurchased.gameObject.SetActive(true);
            mPrice.gameObject.SetActive(false);
        }
        else {
            collider.enabled = true;
            mPurchased.gameObject.SetActive(false);
            mPrice.gameObject.SetActive(true);
            // 价格改为自动获取，不要写死
            mPrice.text = Common.GetProductPriceByIapId(tem.IapId);
        }
    }
}
