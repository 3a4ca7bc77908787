// The runner's animator (after P006HorseAnimator): sets the Animator parameters that RunnerEntity
// drives, "Speed" (float) and "State" (RunnerEntity.E_RunnerAnimation). A jump lasts jumpTime
// seconds of animator time and then goes back to running, as the jump clip does in the
// controller; RunnerCollider asks IsJumping to let the runner pass over low obstacles.
using UnityEngine;

public class RunnerAnimator : MonoBehaviour
{
    [HideInInspector]
    public Animator mAnimator;

    public float jumpTime = 0.8f;

    protected float mJumpLeft;

    void Awake()
    {
        mAnimator = gameObject.GetComponent<Animator>();
    }

    void Update()
    {
        if (mJumpLeft > 0f)
        {
            // Animator speed 0 (a paused run) holds the jump in the air.
            mJumpLeft -= Time.deltaTime * mAnimator.speed;
            if (mJumpLeft <= 0f)
            {
                mAnimator.SetInteger("State", (int)RunnerEntity.E_RunnerAnimation.eRun);
            }
        }
    }

    public bool IsJumping()
    {
        return mJumpLeft > 0f;
    }

    public void SetAnimatorByParam(string name, float value)
    {
        if (mAnimator != null)
        {
            mAnimator.SetFloat(name, value);
        }
    }

    public bool SetAnimatorByParam(string name, int value, bool canOverplay = true)
    {
        if (mAnimator != null)
        {
            if (!canOverplay && GameUtils.IsPlaying(mAnimator, name, 0))
            {
                return false;
            }
            mAnimator.SetInteger(name, value);
            if (name == "State")
            {
                // A jump already in the air is not started again.
                if (value != (int)RunnerEntity.E_RunnerAnimation.eJump)
                {
                    mJumpLeft = 0f;
                }
                else if (mJumpLeft <= 0f)
                {
                    mJumpLeft = jumpTime;
                }
            }
            return true;
        }
        return false;
    }
}
