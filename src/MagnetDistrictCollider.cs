/*
 * Pulls coins toward this object while enabled and switches itself off after magnetDuration
 * seconds of unpaused time. Coins touching the trigger fly to this transform. When time runs out,
 * the component disables itself and reports eMagnetFinish with an empty string.
 */
using UnityEngine;

using Holoville.HOTween;
using Holoville.HOTween.Core;

public class MagnetDistrictCollider : MonoBehaviour
{
    public event RunnerEntity.RunnerColliderCallback onRunnerColliderCallback;

    public float magnetDuration = 10.0f;

    protected float mPassedTime;
    protected bool mIsPaused;
    //****************************↑↑↑↑↑【Variable】↑↑↑↑↑****************************//
    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {

    }
    
    // Update is called once per frame
    void Update()
    {
        if (mIsPaused)
        { return; }

        if (enabled)
        {
            mPassedTime += Time.deltaTime;
            if (mPassedTime >= magnetDuration)
            {
                SetMagnetEnable(false);
                if (onRunnerColliderCallback != null)
                { onRunnerColliderCallback(RunnerEntity.E_RunnerColliderEvent.eMagnetFinish, string.Empty); }
            }
        }
    }
    
    void OnTriggerEnter(Collider collider)
    {
        // Unity still delivers trigger messages to a disabled component, so this enabled check is
        // what stops the pulling once the magnet ends.
        if (enabled)
        {
            GameObject target = collider.gameObject;
            if (target.name.StartsWith("Coin"))
            { CollectCoin(target.GetComponent<RaceCoin>()); }
        }
    }
    
    void OnTriggerStay(Collider collider)
    {
        if (enabled)
        {
            GameObject target = collider.gameObject;
            if (target.name.StartsWith("Coin"))
            { CollectCoin(target.GetComponent<RaceCoin>()); }
        }
    }

    protected void CollectCoin(RaceCoin raceCoin)
    {
        // A coin that already has a target is left alone, so repeated stay calls do not restart
        // its flight.
        if (null == raceCoin.targetTransform)
        {
            raceCoin.FlyTo(gameObject.transform);
        }
    }

    public void SetMagnetEnable(bool _enable)
    {
        enabled = _enable;
        // Resetting the timer here means each enable starts a fresh full duration.
        mPassedTime = 0.0f;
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
