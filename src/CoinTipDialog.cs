// The game's CoinTipDialog: the "not enough coins" pop-up of the item lists (modelled on
// SceneTipDialog). "GoBtn" takes the player to the horse race (P007), where coins are earned;
// "Close" shuts it.
using UnityEngine;

public class CoinTipDialog : PopupBoxBase
{
    protected PMiniGame mCurGame;

    public static void ShowDialog(PMiniGame cur)
    {
        GameObject go = NGUITools.AddChild(GameObject.Find("UI Root"), Resources.Load("UI/Utils/CoinTipDialog") as GameObject);
        CoinTipDialog dialog = go.GetComponent<CoinTipDialog>();
        dialog.mCurGame = cur;
        dialog.Show(null, PopupMode.ScaleOutbackWithAlpha);
    }

    protected override void SuperAwake()
    {
        base.SuperAwake();
        WJUtils.FindComponent<LabelAdapter>(gameObject, "Title").Reset("CoinNotEnough");
        WJUtils.FindComponent<LabelAdapter>(gameObject, "Content").Reset("CoinNotEnough_Label");
        WJUtils.FindComponent<LabelAdapter>(gameObject, "GoLabel").Reset("CoinGo");
        WJUtils.FindComponent<UIButton>(gameObject, "GoBtn").onClick.Add(new EventDelegate(this, "OnButtonClick"));
        WJUtils.FindComponent<UIButton>(gameObject, "Close").onClick.Add(new EventDelegate(this, "OnButtonClick"));
    }

    public void OnButtonClick()
    {
        string name = UIButton.current.name;
        if (name == "Close")
        {
            Hide(null, true);
        }
        else if (name == "GoBtn")
        {
            Hide(delegate()
            {
                if (mCurGame)
                {
                    mCurGame.GotoScene(PageNumber.P007.ToString());
                }
            }, true);
        }
    }
}
