using UnityEngine;

/// <summary>
/// The race page (P007). The runners (Art/RunnerEntityManager) run on the track's spline
/// (Art/Track) once the countdown (UI Root/Countdown) finishes; the swipes on UI Root/RaceController
/// steer the player's runner (runner 0), whose coins go to the player's coins and whose power and
/// obstacles fill or drain UI Root/EnergyProgressBar. UI Root/PauseBtn opens PausePanel, with
/// ResumeBtn and MainSceneBtn (back to the map). An empty energy bar ends the race: the runners
/// stop and PausePanel shows with MainSceneBtn only.
/// </summary>
public class P007Scene : PMiniGame
{
    public float powerEnergy = 10.0f;       // what a power potion adds to the energy
    public float obstacleEnergy = 10.0f;    // what an obstacle takes from it

    protected RunnerEntityManager mRunnerEntityManager;
    protected RunnerEntity mPlayer;
    protected EnergyProgressBar mEnergyProgressBar;
    protected GameObject mPausePanel;

    protected override PageNumber GetPageNum()
    {
        return PageNumber.P007;
    }

    protected override void SuperAwake()
    {
        base.SuperAwake();
        PlayerCoins.CreateCoinsLabel();

        Initialize();
    }

    protected void Initialize()
    {
        GameObject uiRoot = GameObject.Find("UI Root");
        GameObject art = GameObject.Find("Art");

        mRunnerEntityManager = WJUtils.FindComponent<RunnerEntityManager>(art, "RunnerEntityManager");
        Spline track = WJUtils.FindComponent<Spline>(art, "Track");
        for (int i = 0; i < mRunnerEntityManager.totalRunnerCount; ++i)
        {
            mRunnerEntityManager.GetRunnerEntityByIndex(i).GetSplineMotion().spline = track;
        }
        mPlayer = mRunnerEntityManager.GetRunnerEntityByIndex(0);
        mPlayer.onChangeAttributes += OnChangeAttributes;

        SmoothCamera smoothCamera = Camera.main.GetComponent<SmoothCamera>();
        smoothCamera.target = mPlayer.gameObject;
        smoothCamera.Init();

        mEnergyProgressBar = WJUtils.FindComponent<EnergyProgressBar>(uiRoot, "EnergyProgressBar");
        mEnergyProgressBar.energyFinish += OnEnergyFinish;
        WJUtils.FindComponent<CountdownAnimationReceiver>(uiRoot, "Countdown").onCountdownFinish += OnCountdownFinish;
        WJUtils.FindComponent<RaceController>(uiRoot, "RaceController").onController += OnController;

        mPausePanel = WJUtils.FindGameObjectByNameInAllChildren(uiRoot, "PausePanel");
        InitButton(uiRoot, "PauseBtn", "RaceScene_Pause", "OnClickPause");
        InitButton(mPausePanel, "ResumeBtn", "RaceScene_Resume", "OnClickResume");
        InitButton(mPausePanel, "MainSceneBtn", "RaceScene_MainScene", "OnClickGoback");
        mPausePanel.SetActive(false);
    }

    protected void InitButton(GameObject parent, string name, string textKey, string method)
    {
        GameObject button = WJUtils.FindGameObjectByNameInAllChildren(parent, name);
        WJUtils.FindComponent<LabelAdapter>(button, "Label").Reset(textKey);
        button.GetComponent<UIButton>().onClick.Add(new EventDelegate(this, method));
    }

    // The countdown's end starts the race.
    protected void OnCountdownFinish()
    {
        for (int i = 0; i < mRunnerEntityManager.totalRunnerCount; ++i)
        {
            mRunnerEntityManager.GetRunnerEntityByIndex(i).StartRun();
        }
        mEnergyProgressBar.SetReduceProgressEnable(true);
    }

    protected void OnController(RaceController.E_ControllerType controllerType)
    {
        if (controllerType == RaceController.E_ControllerType.eLeft)
            mPlayer.TurnLeft();
        else if (controllerType == RaceController.E_ControllerType.eRight)
            mPlayer.TurnRight();
        else if (controllerType == RaceController.E_ControllerType.eUp)
            mPlayer.Jump();
    }

    protected void OnChangeAttributes(RunnerEntity runnerEntity, RunnerEntity.E_RunnerColliderEvent eventType, float value)
    {
        if (eventType == RunnerEntity.E_RunnerColliderEvent.eCoin)
            Singleton<GameProgressData>.Instance.ChangeCoins((int)value);
        else if (eventType == RunnerEntity.E_RunnerColliderEvent.ePower)
            mEnergyProgressBar.ChangeEnergy(powerEnergy);
        else if (eventType >= RunnerEntity.E_RunnerColliderEvent.eSurfaceObstacle && eventType <= RunnerEntity.E_RunnerColliderEvent.eHighObstacle)
            mEnergyProgressBar.ChangeEnergy(-obstacleEnergy);
    }

    protected void OnClickPause()
    {
        SetRunnersPaused(true);
        mPausePanel.SetActive(true);
    }

    // The energy ran out: the race is over, and the way on is back to the map.
    protected void OnEnergyFinish()
    {
        OnClickPause();
        WJUtils.FindGameObjectByNameInAllChildren(mPausePanel, "ResumeBtn").SetActive(false);
    }

    protected void OnClickResume()
    {
        mPausePanel.SetActive(false);
        SetRunnersPaused(false);
    }

    protected void SetRunnersPaused(bool paused)
    {
        for (int i = 0; i < mRunnerEntityManager.totalRunnerCount; ++i)
        {
            if (paused)
                mRunnerEntityManager.GetRunnerEntityByIndex(i).PauseRun();
            else
                mRunnerEntityManager.GetRunnerEntityByIndex(i).ResumeRun();
        }
        mEnergyProgressBar.SetReduceProgressEnable(!paused);
    }
}
