// The framework's relay of Animator state changes (Unity's StateMachineBehaviour callbacks as
// events). The engine stand-in has no controller assets, so this is a MonoBehaviour on the
// Animator's object: each frame it compares each layer's current state with the last one seen
// and raises exit (old state) and enter (new state) when it changed: another state, or the state
// time starting again (a replayed state starts at 0). The first state seen is entered on the
// first frame.
using UnityEngine;

public class StateMachineBehaviour4DotX : MonoBehaviour
{
    public delegate void EventSMB4DotX(Animator animator, AnimatorStateInfo stateInfo, int layerIndex);

    public event EventSMB4DotX onStateEnter;
    public event EventSMB4DotX onStateExit;

    protected Animator mAnimator;
    protected AnimatorStateInfo[] mLastStates;

    void Update()
    {
        if (mAnimator == null)
        {
            mAnimator = GetComponent<Animator>();
            if (mAnimator == null)
            {
                return;
            }
        }
        bool first = mLastStates == null;
        if (first)
        {
            mLastStates = new AnimatorStateInfo[mAnimator.layerCount];
        }
        for (int i = 0; i < mLastStates.Length; i++)
        {
            AnimatorStateInfo last = mLastStates[i];
            AnimatorStateInfo current = mAnimator.GetCurrentAnimatorStateInfo(i);
            mLastStates[i] = current;
            if (!first && current.shortNameHash == last.shortNameHash && current.normalizedTime >= last.normalizedTime)
            {
                continue;
            }
            if (!first && onStateExit != null)
            {
                onStateExit(mAnimator, last, i);
            }
            if (onStateEnter != null)
            {
                onStateEnter(mAnimator, current, i);
            }
        }
    }
}
