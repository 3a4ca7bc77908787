// The runner's collider: what the runner touches becomes a RunnerEntity.E_RunnerColliderEvent
// through onRunnerColliderCallback. The touched object's kind is its name's start, the event's
// name without the "e" (as IntelligentModule and MagnetDistrictCollider tell them): "Coin",
// "Power", "SurfaceObstacle", "JumpObstacle", "HighObstacle", "QuickProp", "MagnetProp",
// "ShieldProp", "DevilProp". Coins, power and props are taken (switched off); a coin is worth
// "1". Obstacles are not met while sprinting (Quick), and surface and jump obstacles not while
// jumping. Quick, Shield and Devil last their durations of unpaused time, then report their
// Finish events.
using UnityEngine;

public class RunnerCollider : MonoBehaviour
{
    public event RunnerEntity.RunnerColliderCallback onRunnerColliderCallback;

    public float quickDuration = 5.0f;
    public float shieldDuration = 10.0f;
    public float devilDuration = 10.0f;

    // Time left of each effect; above zero while it is on.
    protected float mQuickLeft;
    protected float mShieldLeft;
    protected float mDevilLeft;
    protected bool mIsPaused;
    protected RunnerAnimator mRunnerAnimator;

    void Awake()
    {
        mRunnerAnimator = gameObject.GetComponent<RunnerAnimator>();
        // Asked for once so that a placeholder model gets the box its prefab carries, the one
        // RunnerEntity.SetRunnerColliderTrigger switches.
        gameObject.GetComponent<BoxCollider>();
    }

    void Update()
    {
        if (mIsPaused)
        { return; }

        CountDown(ref mQuickLeft, RunnerEntity.E_RunnerColliderEvent.eQuickFinish);
        CountDown(ref mShieldLeft, RunnerEntity.E_RunnerColliderEvent.eShieldFinish);
        CountDown(ref mDevilLeft, RunnerEntity.E_RunnerColliderEvent.eDevilFinish);
    }

    protected void CountDown(ref float timeLeft, RunnerEntity.E_RunnerColliderEvent finishEvent)
    {
        if (timeLeft > 0f)
        {
            timeLeft -= Time.deltaTime;
            if (timeLeft <= 0f)
            {
                Report(finishEvent, string.Empty);
            }
        }
    }

    // The runner's box may be a trigger or not (RunnerEntity.SetRunnerColliderTrigger), so a
    // collision counts like a trigger.
    void OnCollisionEnter(Collision collision)
    {
        OnTriggerEnter(collision.collider);
    }

    void OnTriggerEnter(Collider collider)
    {
        if (mIsPaused)
        { return; }

        GameObject target = collider.gameObject;
        for (var e = RunnerEntity.E_RunnerColliderEvent.eCoin; e <= RunnerEntity.E_RunnerColliderEvent.eDevilProp; e++)
        {
            if (!target.name.StartsWith(e.ToString().Substring(1)))
            { continue; }

            if (e >= RunnerEntity.E_RunnerColliderEvent.eSurfaceObstacle && e <= RunnerEntity.E_RunnerColliderEvent.eHighObstacle)
            {
                bool jumpedOver = e != RunnerEntity.E_RunnerColliderEvent.eHighObstacle && mRunnerAnimator != null && mRunnerAnimator.IsJumping();
                if (!GetQuickEnable() && !jumpedOver)
                {
                    Report(e, string.Empty);
                }
            }
            else
            {
                target.SetActive(false);
                Report(e, e == RunnerEntity.E_RunnerColliderEvent.eCoin ? "1" : string.Empty);
            }
            return;
        }
    }

    protected void Report(RunnerEntity.E_RunnerColliderEvent eventType, string value)
    {
        if (onRunnerColliderCallback != null)
        { onRunnerColliderCallback(eventType, value); }
    }

    public void SetQuickEnable(bool enable)
    {
        mQuickLeft = enable ? quickDuration : 0f;
    }

    public bool GetQuickEnable()
    {
        return mQuickLeft > 0f;
    }

    public void SetShieldEnable(bool enable)
    {
        mShieldLeft = enable ? shieldDuration : 0f;
    }

    public bool GetShieldEnable()
    {
        return mShieldLeft > 0f;
    }

    public void SetDevilEnable(bool enable)
    {
        mDevilLeft = enable ? devilDuration : 0f;
    }

    public bool GetDevilEnable()
    {
        return mDevilLeft > 0f;
    }

    public void Pause()
    {
        mIsPaused = true;
    }

    public void Resume()
    {
        mIsPaused = false;
    }
}
