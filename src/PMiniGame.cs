/*
 * Base class for the mini-game pages. It adds a top-left menu with a back button, plays background
 * music chosen by page number, and counts and logs each game once loading ends. It also provides
 * completion and next-scene navigation. CompleteGame, OnClickNextBtn and OnClickGoback all load a
 * scene through GotoScene and then stop sound effects through OnExit. ShowNextButton works only
 * after AutoInitRightTopButton has found the NextSceneBtn object.
 */
using UnityEngine;

public abstract class PMiniGame : PBase
{
    protected bool mIsNeedShowGemGift = false;
    protected GameObject nextButton;

    protected override void SuperAwake()
    {
        base.SuperAwake();
        // Creates the menu whose Goback button PBase wires to OnClickGoback by name.
        AutoInitLeftTopButton();
    }

    protected override void SuperStart()
    {
        base.SuperStart();
        PlayBackgroundMusic();
        RemoveTakephoto();
    }

    protected override void OnLoaded()
    {
        base.OnLoaded();
        // The counter goes up on every page except MainPage and Main. A choosegame event is then
        // logged with the page name.
        if (GetPageNum() != PageNumber.MainPage && GetPageNum() != PageNumber.Main)
        {
            Common.ChartBoostAddCounter();
        }

        WJUtils.UmengEvent("choosegame", GetPageNum().ToString());
    }

    protected virtual void OnExit()
    {
        WJSound2D.StopAllEffect();
    }

    protected override void SuperDestroy()
    {
        base.SuperDestroy();
    }

    protected void PlayBackgroundMusic()
    {
        PageNumber pn = GetPageNum();
        // P001 and P005, P002 and P003, and P004 and P006 share tracks; other page numbers make no
        // music call here.
        switch (pn)
        {
            case PageNumber.MainPage:
            case PageNumber.Main:
                WJSound2D.PlayBackgroundMusic(SoundTemplate.Tem(new object[]{"BGM:Homepage"}).Name, 1f);
                break;
            case PageNumber.P001:
            case PageNumber.P005:
                WJSound2D.PlayBackgroundMusic(SoundTemplate.Tem(new object[]{"BGM:001"}).Name, 1f);
                break;
            case PageNumber.P002:
            case PageNumber.P003:
                WJSound2D.PlayBackgroundMusic(SoundTemplate.Tem(new object[]{"BGM:002"}).Name, 1f);
                break;
            case PageNumber.P004:
            case PageNumber.P006:
                WJSound2D.PlayBackgroundMusic(SoundTemplate.Tem(new object[]{"BGM:003"}).Name, 1f);
                break;
            case PageNumber.P007:
                WJSound2D.PlayBackgroundMusic(SoundTemplate.Tem(new object[]{"BGM:004"}).Name, 1f);
                break;
        }
    }

    protected void PlayEnterVoice()
    {
        PageNumber pn = GetPageNum();
        switch (pn)
        {
            // On P002 this plays "Enter:P002". Pages from P004 on get no entry voice.
            case PageNumber.Main:
            case PageNumber.P001:
            case PageNumber.P002:
                Common.PlaySoundEffect("Enter:" + pn.ToString());
                break;
            case PageNumber.P003:
                Common.PlaySoundEffect("Enter:" + pn.ToString());
                break;
        }
    }

    public virtual void CompleteGame(float delay = 0, int expRewards = 0, int gemRewards = 0, bool needShowGift = false)
    {
        mIsNeedShowGemGift = needShowGift;
        // Delays below 0.001 seconds, including zero and negative values, complete immediately;
        // longer ones are scheduled with Invoke.
        if (delay >= 0.001f)
        {
            Invoke("OnExcCompleteGame", delay);
        }
        else
        {
            OnExcCompleteGame();
        }
    }

    protected virtual void OnExcCompleteGame()
    {
        if (mIsNeedShowGemGift)
        {
        }
        else
        {
            // Returns to the P001 scene, then stops sound effects.
            GotoScene(PageNumber.P001.ToString(), "LoadingScene");
            OnExit();
        }
    }

    protected virtual void AutoInitLeftTopButton()
    {
        CreateGameMenu("UI/Base/Prefabs/MiniGameGoback");
    }

    protected void AutoInitRightTopButton()
    {
        GameObject uiRoot = GameObject.Find("UI Root");
        // Searches all children of UI Root. When no NextSceneBtn exists, nextButton stays null and
        // ShowNextButton must not be called.
        nextButton = WJUtils.FindGameObjectByNameInAllChildren(uiRoot, "NextSceneBtn");
        if (nextButton != null)
        {
            nextButton.SetActive(false); // the scene held it hidden until ShowNextButton
            nextButton.GetComponent<UIButton>().onClick.Add(new EventDelegate(this, "OnClickNextBtn"));
        }
    }

    protected override void AutoInitSnapShot()
    {
        base.AutoInitSnapShot();
    }

    protected virtual void OnClickNextBtn()
    {
        // The next page is the current PageNumber value plus one. From P003 this gives P004; from
        // P006 it gives P007, which is replaced by P001.
        PageNumber number = (PageNumber)((int)GetPageNum() + 1);
        if (number == PageNumber.P007)
        {
            number = PageNumber.P001;
        }
        GotoScene(number.ToString(), "LoadingScene");
        OnExit();
    }

    public void ShowNextButton()
    {
        // Acts only while the button is still hidden, so repeat calls do nothing. It shows the
        // button, adds a particle effect 60 units in front of it, and may open the tip dialog.
        if (!nextButton.activeSelf)
        {
            nextButton.SetActive(true);
            Common.ShowParticles("Particles/communal/fangshe", nextButton, -1).transform.localPosition = new Vector3(0, 0, 60);
            // The dialog opens only when the stored race scene is not 1 and equals this page's
            // number. The value is then set to 1, so the tip shows once until another page number
            // is stored.
            if (Singleton<GameProgressData>.Instance.GetRaceNeedScene() != 1 && Singleton<GameProgressData>.Instance.GetRaceNeedScene() == (int)GetPageNum())
            {
                Singleton<GameProgressData>.Instance.SetRaceNeedScene(1);
                SceneTipDialog.ShowDialog(this, PageNumber.P007);
            }
        }
    }

    protected override void OnNotifySnapshotClose()
    {
        base.OnNotifySnapshotClose();
    }

    protected virtual void OnClickGoback()
    {
        // Back goes to the Main scene, then sound effects stop.
        GotoScene(PageNumber.Main.ToString(), "LoadingScene");
        OnExit();
    }

    protected void RemoveTakephoto()
    {
    }
}
