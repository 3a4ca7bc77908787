/*
 * Shows one coin-store entry and buys it with an in-app purchase. The entry's look and price come
 * from the StoreTemplate row named after its GameObject. Start finds the parent CoinStore and adds
 * itself to that store's StoreItems. OnDoRefresh redraws the icon and shows or hides the price
 * based on the current purchase state. OnClickBuy starts a purchase, credits coins on success, and
 * then passes every result on to the store.
 */
using UnityEngine;

public class CoinStoreItem : DirtyObject
{
    protected UISprite mBackground;
    protected UILabel mPrice;
    protected UIButton mButton;
	public CoinStore TargetStore;
	
	// Use this for initialization
	void Start ()
    {
		// Both the purchase callback and the registration below go through TargetStore, so it must
		// be found here first.
		TargetStore = NGUITools.FindInParents<CoinStore> (gameObject);

		mBackground = GetComponent<UISprite> ();
        mPrice = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Price").GetComponent<UILabel>();
        mButton = GetComponent<UIButton>();
        mButton.onClick.Add(new EventDelegate(this, "OnClickBuy"));

		TargetStore.StoreItems.Add (this);
	}


    protected void OnClickBuy()
    {
		StoreTemplate itemTem = StoreTemplate.Tem (gameObject.name);
        // 9002 is the same value as Store.PURCHASED_TAG. The callback runs for every outcome, so
        // the first sound plays whether or not anything was bought.
        WJUtils.InAppPurchase(9002, itemTem.IapId, 
			delegate(int callbackTag, string callbackValue)
			{
                Common.PlaySoundEffect("Common:013");
                if (callbackTag == Store.PURCHASED_TAG)
                {
                    string itemName = this.gameObject.name;
                    // Only the names Package_0 (300 coins) and Package_1 (1000 coins) add coins.
                    // Any other name gets no coins here.
                    if (itemName == "Package_0")
                    {
                        Common.PlaySoundEffect("Common:014");
                        Singleton<GameProgressData>.Instance.ChangeCoins(300);
                    }
                    else if(itemName == "Package_1")
                    {
                        Common.PlaySoundEffect("Common:014");
                        Singleton<GameProgressData>.Instance.ChangeCoins(1000);
                    }
                }
				// Called for every tag, including failures, so the store can react to each result.
				TargetStore.OnNotifyIapCallback(callbackTag, callbackValue);
			});
    }

	protected override void OnDoRefresh ()
	{
		base.OnDoRefresh ();

		StoreTemplate itemTem = StoreTemplate.Tem (gameObject.name);

		mBackground.spriteName = itemTem.Icon;
		mBackground.MakePixelPerfect ();

		mButton.disabledSprite = itemTem.Icon;
		mButton.normalSprite = itemTem.Icon;
		mButton.hoverSprite = itemTem.Icon;
		mButton.pressedSprite = itemTem.Icon;

		// If the key matches none of the checks below, an error is logged and purchased stays
		// false. The entry then shows as buyable with a price.
		bool purchased = false;
		if (itemTem.key == "GetAll")
		{
			purchased = Common.IsInAppPurchased();
		}
		else if (itemTem.key == "NoAds")
		{
			purchased = WJUtils.IsAdsRemoved();
		}
		else if (itemTem.key == "Spa")
		{
			purchased = Common.IsSpaPurchased();
		}
		else if (itemTem.key == "TakePhotos")
		{
			purchased = Common.IsTakePhotosPurchased();
		}
		else if (itemTem.key == "HorseDress")
		{
			purchased = Common.IsHorseDressPurchased ();
		}
		else if (itemTem.key == "HorseFood")
		{
			purchased = Common.IsHorseFoodPurchased ();
		}
		else if (itemTem.key == "PrincessDress")
		{
			purchased = Common.IsPrincessDressPurchased ();
		}
		else
		{
			Debug.LogError("商店项名字错误，不是一个商店项！！！");
		}
		
		if (purchased)
		{
			// A bought entry gets its collider switched off so it can't be clicked again, and its
			// price is hidden.
			collider.enabled = false;
			mPrice.gameObject.SetActive(false);
		}
		else
		{
			collider.enabled = true;
			mPrice.gameObject.SetActive(true);
			mPrice.text = Common.GetProductPriceByIapId(itemTem.IapId);
		}

	}
}
