/*
 * Shows the training help popup under the scene's UI Root and reports when it is dismissed.
 * ShowDialog instantiates the prefab, stores the callback and plays the scale-in. Either the Close
 * or the YesBtn button hides the popup and runs helpFinish after the hide.
 */
using UnityEngine;

public class TrainingHelpDialog : PopupBoxBase
{
    [HideInInspector]
    public ED_Void helpFinish;
    
    //****************************↓↓↓↓↓【Overwrite】 ↓↓↓↓↓****************************//
    public static void ShowDialog(ED_Void _helpFinish)
    {
        GameObject uiRoot = GameObject.Find("UI Root");
        GameObject dialogRoot = NGUITools.AddChild(uiRoot,
                                                   Resources.Load("Entities/P006/Prefab/TrainingHelpDialog") as GameObject);
        TrainingHelpDialog dialog = dialogRoot.GetComponent<TrainingHelpDialog>();
        dialog.helpFinish = _helpFinish;
        dialog.Show(null, PopupMode.ScaleOutbackWithAlpha);
    }
    
    protected override void SuperAwake()
    {
        base.SuperAwake();
        AddButtonClicks("Close", "YesBtn");
    }
    //****************************↑↑↑↑↑【Overwrite】 ↑↑↑↑↑****************************//
    
    public void OnButtonClick()
    {
        string name = UIButton.current.name;
        if (name == "Close" || name == "YesBtn")
        {
            Hide(delegate
            {
                // Invoked without a null check, so ShowDialog must be given a callback.
                helpFinish();
            }
            , true);
        }
    }
}
