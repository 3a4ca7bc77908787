/*
 * Popup that offers to move on to another mini-game. ShowDialog creates it under UI Root, records
 * the calling game and the target page, shows it, and points its label at a text key built from
 * the target. The button handler then either hides the popup or asks the calling game to load the
 * target scene.
 */
using UnityEngine;

public class SceneTipDialog : PopupBoxBase
{
    [HideInInspector]
    public PMiniGame curGame;
    [HideInInspector]
    public PageNumber nextMiniGame;

    public static void ShowDialog(PMiniGame cur, PageNumber nextGame)
    {
        GameObject mUIRoot = GameObject.Find("UI Root");
        // mUIRoot is reused to hold the new dialog instance, so the component and label lookups
        // below search the dialog, not UI Root.
        mUIRoot = NGUITools.AddChild(mUIRoot, Resources.Load("UI/Utils/SceneTipDialog") as GameObject);
        SceneTipDialog dialog = mUIRoot.GetComponent<SceneTipDialog>();
        dialog.curGame = cur;
        dialog.nextMiniGame = nextGame;
        dialog.Show(null, PopupBoxBase.PopupMode.ScaleOutbackWithAlpha);

        // With nextGame P007 the key becomes "SceneTipContent_P007"; label.Reset is called after
        // the key changes.
        string key = "SceneTipContent_" + nextGame.ToString();
        LabelAdapter label = mUIRoot.GetComponentInChildren<LabelAdapter>();
        label.stringKey = key;
        label.Reset();
    }

    protected override void SuperAwake()
    {
        base.SuperAwake();
        AddButtonClicks("Close", "YesBtn", "NoBtn");
    }

    public void OnButtonClick()
    {
        // All three buttons share this handler and are told apart by UIButton.current's name.
        // Close and NoBtn only hide the popup. YesBtn does not hide it; it loads the target
        // through the game's GotoScene, and only when curGame still exists as a Unity object.
        string name = UIButton.current.name;
        if (name == "Close")
        {
            Hide(null, true);
        }
        else if (name == "YesBtn")
        {
            if (curGame)
            {
                curGame.GotoScene(nextMiniGame.ToString());
            }
        }
        else if (name == "NoBtn")
        {
            Hide(null, true);
        }
    }
}
