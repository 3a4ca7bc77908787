/*
 * Runs a one-shot countdown. StartToTick resets the elapsed time and sets the delay and the
 * callback before arming the timer. Update adds each frame's time and, once the delay is reached,
 * disarms the timer and calls back.
 */
using UnityEngine;

public class P004Timer : MonoBehaviour
{
    public delegate void OnTimeUpEvent();

    protected float delayTime;
    protected float durationTime;
    public bool IsStart = false;
    protected OnTimeUpEvent OnTimeUp;

    public static void StartToTick(P004Timer timer, OnTimeUpEvent timeUpCallBack, float delayTime = 10f)
    {
        if (timer != null)
        {
            timer.durationTime = 0;
            timer.delayTime = delayTime;
            timer.OnTimeUp = timeUpCallBack;
            timer.IsStart = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (IsStart)
        {
            durationTime += Time.deltaTime;
            // With no callback set, the timer stays armed and the check repeats every frame.
            if (durationTime >= delayTime)
            {
                if (OnTimeUp != null)
                {
                    // Stopped before the call, so a callback may start it again.
                    IsStart = false;
                    OnTimeUp();
                }
            }
        }
    }
}
