/*
 * Handles the photo-screen buttons by the name of the clicked button: share the screenshot, email
 * it, save it to the album, or close through the OnClickClose event.
 */
using UnityEngine;

public class Snapshot : MonoBehaviour
{
    
	void OnSnapshotButtonClick()
    {
		string objName = UIButton.current.name;

		if (objName == "ButtonShare")
        {
			Common.PlaySoundEffect("Common:button");

			// Share and email each call SaveLastScreenshot(false) themselves and use the path it
			// returns.
			WJUtils.SharePhoto(WJUtils.SaveLastScreenshot(false), string.Empty, "YOUR_FACEBOOK_APP_ID");
		} else if (objName == "ButtonEmail")
        {
			Common.PlaySoundEffect("Common:button");

			// The fields are separated by "|": an empty address, then the subject, the body, and
			// the screenshot path.
			WJUtils.SendEMail("" + "|Royal Horse Club - Princess Lorna's Pony Friend!" + "|" 
				+ "Look at the best app for you!\n\n" 
				+ "It's the funnest Kids game.\n\n" 
				+ "Here is a link to Royal Horse Club - Princess Lorna's Pony Friend in the App Store: " 
				+ "https://play.google.com/store/apps/details?id=com.example.princessroyalhorse"
				+ "|"
				+ WJUtils.SaveLastScreenshot(false));
		} else if (objName == "ButtonPhotos")
        {
			Common.PlaySoundEffect("Common:button");

			WJUtils.SaveLastScreenshotToSystemAlbum("PrincessRoyalHorse");
		} else if (objName == "ButtonClose")
        {
			Common.PlaySoundEffect("Common:close");
			if (OnClickClose != null) {
				OnClickClose();
			}
		} else if (objName == "ButtonSave")
        {
			Common.PlaySoundEffect("Common:button");
		}
	}

	public event ED_Void OnClickClose;
	public event ED_Void OnClickSave;
}
