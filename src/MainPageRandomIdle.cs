/*
 * Plays a random animation from AnimationsArray each time intervalTime seconds pass, then returns
 * to the looping idle animation. Start adds the component's own AnimatorEntity and arms the timer.
 * The timer is stopped while the chosen animation plays and restarted in GobackIdle when
 * AnimatorEntity reports completion. OnTrigger lets other code react to each trigger.
 */
using UnityEngine;

public class MainPageRandomIdle : MonoBehaviour {
    public ED_Void OnTrigger;
    public string[] AnimationsArray;
    [HideInInspector]
    public AnimatorEntity aniControllor;
    bool isRun = false;
    public float intervalTime = 10;
    private string aniName;

    float currentTime = 0;
    /// <summary>
    /// Any assignment, including re-enabling, zeroes the elapsed time, so the next trigger comes a
    /// full intervalTime later.
    /// </summary>
    public bool isEnable
    {
        get { return isRun; }
        set {
            currentTime = 0;
            isRun = value;
        }
    }

	// Use this for initialization
	void Start () {
        aniControllor = gameObject.AddComponent<AnimatorEntity>();
        isEnable = true;
    }
	
	// Update is called once per frame
	void Update () {
        if (isRun)
        {
            // With intervalTime 10, the trigger fires on the first frame where at least 10 seconds
            // have built up. Setting isEnable to false then zeroes the counter and stops further
            // counting.
            if (currentTime >= intervalTime)
            {
                isEnable = false;
                OnTriggerSelf();
                if (OnTrigger != null) OnTrigger();
            }
            // Uses the frame time, so the interval is in real seconds at any frame rate.
            currentTime += Time.deltaTime;
        }
	}

    protected void OnTriggerSelf()
    {
        if (AnimationsArray.Length > 0)
        {
            aniName = AnimationsArray[Random.Range(0, AnimationsArray.Length)];
            // The completion handler is added only when PlayAnimation reports success, so the
            // timer resumes only after an animation has actually started and finished.
            if (aniControllor.PlayAnimation(aniName, 0.1f, 1, 1,false,0))
            {
                aniControllor.OnAnimationCompleted += GobackIdle;
            }
        }
    }

    protected void GobackIdle()
    {
        // Unsubscribing first means each trigger leaves at most one handler attached. Idle is
        // played with its boolean argument true, unlike the one-shot call in OnTriggerSelf.
        aniControllor.OnAnimationCompleted -= GobackIdle;
        aniControllor.PlayAnimation("aniIdle", 0.1f, 1, 1,true,0);
        isEnable = true;
    }
}
