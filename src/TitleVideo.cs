using UnityEngine;

/// <summary>
/// Title video page: the scene that ApplicationScene and MainPage load as "TitleVideo"; PBase
/// handles its back key, and its Skip button goes on to the home page as the back key does.
/// </summary>
public class TitleVideo : PBase
{
    protected override PageNumber GetPageNum()
    {
        return PageNumber.TitleVideo;
    }

    protected override void SuperAwake()
    {
        base.SuperAwake();
        GameObject uiroot = GameObject.Find("UI Root");
        WJUtils.FindComponent<LabelAdapter>(uiroot, "Skip").Reset("Skip");
        WJUtils.FindComponent<UIButton>(uiroot, "Skip").onClick.Add(new EventDelegate(this, "OnClickSkip"));
    }

    protected void OnClickSkip()
    {
        GotoScene(PageNumber.MainPage.ToString());
    }
}
