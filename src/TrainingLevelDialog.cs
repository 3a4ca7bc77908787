/*
 * Shows a training level chooser popup under UI Root and passes the chosen level index to the
 * caller's callback. ShowDialog instantiates the prefab, stores the callback and plays the
 * scale-in. SuperAwake lists the close button and the three level buttons.
 */
using UnityEngine;

public class TrainingLevelDialog : PopupBoxBase
{

    [HideInInspector]
    public ED_Void_I selectedCallback;
    
    //****************************↓↓↓↓↓【Overwrite】 ↓↓↓↓↓****************************//
    public static void ShowDialog(ED_Void_I _selectedCallback)
    {
        GameObject uiRoot = GameObject.Find("UI Root");
        GameObject dialogRoot = NGUITools.AddChild(uiRoot,
                                                   Resources.Load("Entities/P006/Prefab/TrainingLevelDialog") as GameObject);
        TrainingLevelDialog dialog         = dialogRoot.GetComponent<TrainingLevelDialog>();
        dialog.selectedCallback            = _selectedCallback;
        dialog.Show(null, PopupMode.ScaleOutbackWithAlpha);
    }
    
    protected override void SuperAwake()
    {
        base.SuperAwake();
        AddButtonClicks("Close", "Training_0", "Training_1", "Training_2");
    }
    //****************************↑↑↑↑↑【Overwrite】 ↑↑↑↑↑****************************//
    
    public void OnButtonClick()
    {
        string name = UIButton.current.name;
        // Closing counts as choosing level 0, so dismissing the dialog still yields a level.
        if (name == "Close" || name == "Training_0")
        {
            // The index is delivered inside Hide's callback, after the hide, and without a null
            // check, so selectedCallback must be set.
            Hide(delegate
            {
				selectedCallback(0);
            }
            , true);
        }
        else if (name == "Training_1")
        {
            Hide(delegate
            {
				selectedCallback(1);
            }
            , true);
        }
        else if (name == "Training_2")
        {
            Hide(delegate
            {
				selectedCallback(2);
            }
            , true);
        }
    }
}
