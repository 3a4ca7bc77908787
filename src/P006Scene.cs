/*
 * Runs the horse training mini-game. After loading it shows the level dialog, the chosen level's
 * template sets the tap-node spawn settings and phase totals, and closing the help dialog starts
 * the horse at TrainingType 1, Progress 1. Each graded tap from TouchNodeManager first drives the
 * grade label, particles and heart, then counts against the phase totals to set Progress. Horse
 * events come back through OnAniCallBack to switch nodes on or off, reset counts and raise the
 * stage. A snapshot freezes the animator and nodes after 0.3 seconds until closed.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class P006Scene : PMiniGame 
{

	protected TouchNodeManager mTouchNodeManager;
	protected int mPhasesRightTotal;		//每阶段正确的总数
	protected int mPhasesWrongTotal;		//每阶段错误的总数
	/// <summary>
	/// Taps graded right and wrong in the current phase, compared against the totals above in
	/// AnimatorDispose.
	/// </summary>
	protected int mTouchRightCount;
	protected int mTouchWrongCount;
	protected float mEachProgressIntegral;	//每次得到的进度累加值
	protected P006HorseAnimator mHorseAnimator;
    protected GameObject mParticleRoot;

	void Update () 
	{}

	// Mono-------------------------------------------------------------
	protected override void SuperAwake()
	{
		base.SuperAwake();
        PlayerCoins.CreateCoinsLabel();

		Initialize();
	
	}

	protected override void SuperStart()
	{
		base.SuperStart();
		AutoInitRightTopButton();
	}

	protected override void OnLoaded()
	{
		base.OnLoaded();
		TrainingLevelDialog.ShowDialog(SelectedLevel);
	}

	protected override void OnExit()
	{
		base.OnExit();
	}

	protected override void SuperDestroy()
	{
		base.SuperDestroy();
	}

    protected override PageNumber GetPageNum()
    {
        return PageNumber.P006;
    }

	protected override void OnClickNextBtn()
	{
		GotoScene(PageNumber.P003.ToString(), "LoadingScene");
		OnExit();
	}


    /// <summary>
    /// 处理快照
    /// </summary>
    protected override void DoSnapshot()
    {
        base.DoSnapshot();
        // Cancelling first keeps a single pending freeze when snapshots come in quick succession,
        // each restarting the 0.3 second wait.
        CancelInvoke("OnTrainingSnapshotFinish");
        Invoke("OnTrainingSnapshotFinish", 0.3f);
    }

    /// <summary>
    /// 快照关闭时的通知
    /// </summary>
    protected override void OnNotifySnapshotClose()
    {
        base.OnNotifySnapshotClose();
        // This undoes OnTrainingSnapshotFinish, which froze the animator and the tap nodes, and
        // calls it off where the snapshot is closed before it ran.
        CancelInvoke("OnTrainingSnapshotFinish");
        mHorseAnimator.mAnimator.speed = 1;
        mTouchNodeManager.Resume();
    }

    /// <summary>
    /// 初始化
    /// </summary>
	protected void Initialize()
	{
		GameObject uiRoot = GameObject.Find("UI Root");
		GameObject art = GameObject.Find("Art");
		
		mTouchNodeManager = WJUtils.FindGameObjectByNameInAllChildren(uiRoot, "TouchNodeManager").GetComponent<TouchNodeManager>();
		mTouchNodeManager.onTouchNodeCallback += OnTouchNodeCallback;
		// Stage starts at 0, and each eTrainingSuccess raises it by one.
		mTouchNodeManager.SetStage(0);

		mHorseAnimator = WJUtils.FindGameObjectByNameInAllChildren(art, "Horse").GetComponent<P006HorseAnimator>();
        mHorseAnimator.onAniCallBack += OnAniCallBack;
        mHorseAnimator.gameObject.AddComponent<HorseRole>();

		mTouchRightCount = 0;
		mTouchWrongCount = 0;

        mParticleRoot = art;
		OpenTheMultiTouch();
	}

	/// <summary>
	/// 快照完成时的回调
	/// </summary>
	protected void OnTrainingSnapshotFinish()
	{
		// Speed 0 stops the horse mid-state, and pausing the nodes stops their halo timers, so no
		// tap times out during the snapshot.
		mHorseAnimator.mAnimator.speed = 0;
		mTouchNodeManager.Pause();
	}

	/// <summary>
	/// 加载配置
	/// </summary>
	protected void LoadConfig(int level)
	{
		TrainingTemplate template = TrainingTemplate.Tem("Training_" + level);
        mTouchNodeManager.spawnSingleProbability = template.SingleProbability;
        mTouchNodeManager.spawnDoubleProbability = template.DoubleProbability;
		mTouchNodeManager.spawnTouchNodeIntervalRange = WJUtils.ParsePositionString(template.TouchNodeIntervalRange);
		mPhasesRightTotal = template.PhasesRightTotal;
		mPhasesWrongTotal = template.PhasesWrongTotal;
		// Right taps in one phase add up to 1/3, so three phases reach 1; with PhasesRightTotal 5
		// each tap is worth 1/15, about 0.067, and a total of 0 gives an infinite value rather
		// than an exception.
		mEachProgressIntegral = 1f/3 / mPhasesRightTotal;
	}

	/// <summary>
	/// 选中等级
	/// </summary>
	/// <param name="level">等级</param>
	protected void SelectedLevel(int level)
	{
		LoadConfig(level);

        Common.PlaySoundEffect("P006:001");
		TrainingHelpDialog.ShowDialog(OnHelpFinish);
    }

    protected void OnHelpFinish()
    {
        // TrainingType 1 is the first of the values that leaving aniHappy advances through up to
        // 3.
        mHorseAnimator.mAnimator.SetInteger("TrainingType", 1);
        mHorseAnimator.mAnimator.SetInteger("Progress", 1);
    }

	/// <summary>
	/// 动画触发时的回调
	/// </summary>
	/// <param name="aniType">动画类型</param>
	protected void OnAniCallBack(P006HorseAnimator.E_P006HorseAniType aniType)
	{
        if (aniType == P006HorseAnimator.E_P006HorseAniType.eDisenableTouchNodeManager)
        {
            mTouchNodeManager.SetTouchNodeManagerEnable(false);
        }
        else if (aniType == P006HorseAnimator.E_P006HorseAniType.eEnableTouchNodeManager)
        {
            mTouchNodeManager.SetTouchNodeManagerEnable(true);
        }
        else if (aniType == P006HorseAnimator.E_P006HorseAniType.eTrainingFailure)
        {
            // Failure resets only the wrong count, so right taps earned in the phase stay.
            mTouchWrongCount = 0;
        }
        else if (aniType == P006HorseAnimator.E_P006HorseAniType.eTrainingSuccess)
        {
            // Success clears both counts for the next phase and moves the nodes on one stage.
            mTouchRightCount = 0;
            mTouchWrongCount = 0;
            mTouchNodeManager.SetStage(mTouchNodeManager.GetStage() + 1);
		}
		else if(aniType == P006HorseAnimator.E_P006HorseAniType.eFinish)
		{
		}
	}

	/// <summary>
	/// 触摸节点时的回调
	/// </summary>
	protected void OnTouchNodeCallback(GameObject touchNode, TouchNodeManager.E_TouchGrade grade)
	{
        // The effects run before the counts, so the tap that reaches the right total still finds
        // the manager enabled and earns heart value; AnimatorDispose then switches the manager
        // off.
        UIEffectDispose(touchNode, grade);
        AnimatorDispose(grade);
	}

    /// <summary>
    /// 处理相应的动画
    /// </summary>
    protected void AnimatorDispose(TouchNodeManager.E_TouchGrade grade)
    {
        // eDestroy counts as a wrong tap together with eMiss. The check uses >=, so with
        // PhasesWrongTotal 3 the third wrong tap sets Progress 3 and stops the nodes, while
        // earlier ones set Progress 5.
        if (grade == TouchNodeManager.E_TouchGrade.eMiss || grade == TouchNodeManager.E_TouchGrade.eDestroy)
        {
            mTouchWrongCount++;
            if (mTouchWrongCount >= mPhasesWrongTotal)
            {
                mTouchNodeManager.SetTouchNodeManagerEnable(false);
                mHorseAnimator.mAnimator.SetInteger("Progress", 3);
                Common.PlaySoundEffect("P006:003");
            }
            else
            {
                mHorseAnimator.mAnimator.SetInteger("Progress", 5);
                Common.PlaySoundEffect("P006:006");
            }
        }
        else if (grade == TouchNodeManager.E_TouchGrade.eGood || grade == TouchNodeManager.E_TouchGrade.ePerfect)
        {
            mTouchRightCount++;
            // Likewise the last right tap of a phase sets Progress 4 and stops the nodes, while
            // earlier ones set Progress 2.
            if (mTouchRightCount >= mPhasesRightTotal)
            {
                mTouchNodeManager.SetTouchNodeManagerEnable(false);
                mHorseAnimator.mAnimator.SetInteger("Progress", 4);
                Common.PlaySoundEffect("P006:002");
            }
            else
            {
                mHorseAnimator.mAnimator.SetInteger("Progress", 2);
                Common.PlaySoundEffect("P006:005");
            }
        }
    }

    /// <summary>
    /// 处理UI特效
    /// </summary>
    protected void UIEffectDispose(GameObject touchNode, TouchNodeManager.E_TouchGrade grade)
    {
        //创建评价特效
        if (grade == TouchNodeManager.E_TouchGrade.eMiss)
        {
            // Each graded tap gets its own label effect at the tapped icon; eDestroy takes none of
            // these branches, so touchNode is not read for it.
            GameObject gradeEffect = WJUtils.InstantiatePrefab("Entities/P006/Prefab/TouchGradeEffect", GameObject.Find("UI Root"), true);
            gradeEffect.GetComponentInChildren<LabelAdapter>().Reset("TouchGrade_Miss");
            gradeEffect.transform.position = touchNode.transform.position;
            
        }
        else if (grade == TouchNodeManager.E_TouchGrade.eGood)
        {
            GameObject gradeEffect = WJUtils.InstantiatePrefab("Entities/P006/Prefab/TouchGradeEffect", GameObject.Find("UI Root"), true);
            gradeEffect.GetComponentInChildren<LabelAdapter>().Reset("TouchGrade_Good");
            gradeEffect.transform.position = touchNode.transform.position;
        }
        else if (grade == TouchNodeManager.E_TouchGrade.ePerfect)
        {
            GameObject gradeEffect = WJUtils.InstantiatePrefab("Entities/P006/Prefab/TouchGradeEffect", GameObject.Find("UI Root"), true);
            gradeEffect.GetComponentInChildren<LabelAdapter>().Reset("TouchGrade_Perfect");
            gradeEffect.transform.position = touchNode.transform.position;
        }

        //显示特效
        if (grade == TouchNodeManager.E_TouchGrade.ePerfect ||
            grade == TouchNodeManager.E_TouchGrade.eGood)
        {
            ParticleSystem particle = Common.ShowParticles("Particles/p006/right", mParticleRoot, 0.5f, false);
            particle.transform.position = touchNode.transform.position;

             float heartValue = 0;
             // While the manager is disabled a right tap still flies a heart, but with a value of
             // 0.
             if (mTouchNodeManager.GetTouchNodeManagerEnable())
             {
                 heartValue = mEachProgressIntegral;
             }
             FlyHeart.CreateHeart(touchNode.transform.position, heartValue, delegate(float barValue)
             {
                 // Runs per heart: once the bar value reaches 1 the end particles, sound and next
                 // button are shown, and an already active next button keeps this from repeating.
                 if (barValue >= 1 && !nextButton.activeSelf)
                 {
                     Common.ShowParticles("Particles/p006/end", mParticleRoot, 5, true);
                     Common.PlaySoundEffect("P006:004");
                     ShowNextButton();
                 }
             });
         }
	}
}
