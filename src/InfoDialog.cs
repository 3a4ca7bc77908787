/*
 * Info popup. ShowDialog loads the prefab under "UI Root" and shows it. SuperAwake registers five
 * named buttons and sets one button's icon sprite from StringsTemplate. OnButtonClick dispatches
 * on the name of the clicked button.
 */
using UnityEngine;

public class InfoDialog : PopupBoxBase
{

	static public void ShowDialog()
	{
		GameObject go = GameObject.Find("UI Root");
		go = NGUITools.AddChild(go, Resources.Load("UI/Base/Prefabs/InfoDialog") as GameObject);
		go.GetComponent<InfoDialog>().Show(null, PopupMode.ScaleOutbackWithAlpha);
	}

	override protected void SuperAwake()
	{
		base.SuperAwake ();
		AddButtonClicks("ButtonClose", "ButtonFacebook", "ButtonConvert", "ButtonEmail", "ButtonRate");

		GameObject facebookButton = WJUtils.FindGameObjectByNameInAllChildren (gameObject, "ButtonFacebook");
		UISprite spr = WJUtils.FindGameObjectByName (facebookButton, "ItemIcon").GetComponent<UISprite> ();
		spr.spriteName = StringsTemplate.Tem ("FacebookItemIcon").text;
	}

	public void OnButtonClick()
	{
		// UIButton.current is the button being clicked. Its name must match one of the names
		// passed to AddButtonClicks, or nothing happens.
		string objName = UIButton.current.name;
		if (objName == "ButtonClose") {
			Hide(null, true);
		} else if (objName == "ButtonFacebook") {
			WJUtils.OpenURL("http://www.facebook.com/ExampleStudioGames");
		} else if (objName == "ButtonConvert") {
			// This handler runs only when a gift code succeeds. It unlocks GetAll, removes ads,
			// tells the store listeners so menus update, and disables the button. It then clears
			// itself so it runs only once.
			WJUtils.OnHuaWeiGiftCodeSuccessed = delegate() {
				WJUtils.SetInAppPurchased(StoreTemplate.Tem("GetAll").IapId, true);
				WJUtils.SetAdsRemoved(true);
				WJUtils.RemoveAds();
				Store.NotifyPurchasedCallback();
				WJUtils.FindComponent<UIButton>(gameObject, "ButtonConvert").isEnabled = false;
				WJUtils.OnHuaWeiGiftCodeSuccessed = null;
			};
			WJUtils.OpenHuaWeiGiftCode();
		} else if (objName == "ButtonEmail") {
			// A single string with "|" between the address and the subject. The subject ends with
			// the app version name.
			WJUtils.SendEMail("contact@gamestudio.example" + "|" + "Feedback about Royal Horse Club - Princess Lorna's Pony Friend!(Android) V" + WJUtils.GetThisAppVerName());
		} else if(objName == "ButtonRate") {
			WJUtils.PromptForRating(string.Empty,
			                        "If you like this game please rate it to keep free updates coming. Thanks!",
			                        "https://play.google.com/store/apps/details?id=com.example.princessroyalhorse", false);
		}
	}

}
