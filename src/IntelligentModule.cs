/*
 * Steers a runner from a trigger volume that watches for obstacles ahead. Nothing happens until
 * Init supplies the runner. A surface or jump obstacle further along z arms a jump, which
 * OnTriggerStay fires once the gap drops under 12 units. A high obstacle ahead causes an immediate
 * lane change. Tutorial runners are not moved; onIntelligentTip reports the intended direction
 * instead.
 */
using System;
using UnityEngine;

public class IntelligentModule : MonoBehaviour
{
    public delegate void IntelligentTip(RunnerEntity runnerEntity, RaceController.E_ControllerType tipDirection);
    public event IntelligentTip onIntelligentTip;

    protected RunnerEntity mRunnerEntity;

    /// <summary>
    /// Cleared as the jump fires, so each arming gives one jump. It can only become true after Init
    /// has set the runner, which keeps OnTriggerStay from reaching a null runner.
    /// </summary>
    protected bool mCheckJump;
    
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
        
    }
    
    void OnTriggerEnter(Collider collider)
    {
        if (null == mRunnerEntity)
        {return; }

        GameObject target = collider.gameObject;
        string strName = target.name;
        
        if (strName.StartsWith("SurfaceObstacle"))
        { 
            // A greater z than this object means the obstacle is ahead; obstacles already passed
            // are ignored.
            if (target.transform.position.z > gameObject.transform.position.z)
            {
                mCheckJump = true;
            }
        }
        else if (strName.StartsWith("JumpObstacle"))
        {
            if (target.transform.position.z > gameObject.transform.position.z)
            { mCheckJump = true; }
        }
        else if (strName.StartsWith("HighObstacle"))
        {
            if (target.transform.position.z > gameObject.transform.position.z)
            {  Detour();  }
        }
    }
    
    void OnTriggerStay(Collider collider)
    {
        if (mCheckJump)
        {
            GameObject target = collider.gameObject;
            string strName = target.name;

            if (strName.StartsWith("SurfaceObstacle"))
            { 
                // Example: an obstacle at z 30 with this object at z 20 gives a gap of 10, under
                // 12, so the runner jumps. At z 35 the gap of 15 waits for later stay calls.
                if (target.transform.position.z - gameObject.transform.position.z < 12.0f)
                {
                    mCheckJump = false;
                    Jump();
                }
            }
            else if (strName.StartsWith("JumpObstacle"))
            {
                if (target.transform.position.z - gameObject.transform.position.z < 12.0f)
                {
                    mCheckJump = false;
                    Jump();
                }
            }
        }
    }

    protected void Jump()
    {
        if (mRunnerEntity.isNewbieTutorial)
        {
            if (null != onIntelligentTip)
            { onIntelligentTip(mRunnerEntity, RaceController.E_ControllerType.eUp); }
        }
        else
        { mRunnerEntity.Jump(); }
    }

    protected void Detour()
    {
        int curIndex = mRunnerEntity.GetCurSplinePathIndex();
        int nextIndex = curIndex;
        // Prefers the lane to the right, capped at index 2. From 0 or 1 it moves right. From 2 the
        // cap leaves the index unchanged, so it moves left to 1.
        nextIndex = curIndex + 1;
        nextIndex = Mathf.Min(nextIndex, 2);
        if (nextIndex != curIndex)
        { DetourRight(nextIndex); }
        else
        {
            nextIndex = curIndex - 1;
            nextIndex = Mathf.Max(nextIndex, 0);
            DetourLeft(nextIndex);
        }
    }

    protected void DetourRight(int newSplinePathIndex)
    {
        if (mRunnerEntity.isNewbieTutorial)
        {
            if (null != onIntelligentTip)
            { onIntelligentTip(mRunnerEntity, RaceController.E_ControllerType.eRight); }
        }
        else
        { mRunnerEntity.TurnRight(); }
    }

    protected void DetourLeft(int newSplinePathIndex)
    {
        if (mRunnerEntity.isNewbieTutorial)
        {
            if (null != onIntelligentTip)
            { onIntelligentTip(mRunnerEntity, RaceController.E_ControllerType.eLeft); }
        }
        else
        { mRunnerEntity.TurnLeft(); }
    }
    
    public void Init(RunnerEntity runnerEntity)
    {
        mRunnerEntity = runnerEntity;
    }
}
