using UnityEngine;
public class FingerTip : MonoBehaviour {
    /** Enable or disable the finger tip animation
     */
    private bool tipRun = false;
    public bool EnableTip {
        get {
            return tipRun;
        }
        // Any assignment restarts the cycle; disabling also hides the finger at once.
        set {
            currentTime = 0f;
            tipRun = value;
            if (!value) {
                mTipFinger.AnimationName = string.Empty;
                mTipFinger.skeleton.A = 0f;
            }
        }
    }

    private SkeletonAnimation mTipFinger;
    private float currentTime = 0f;
    //indicates how long until the next show let the finger instructions
    public float intervalTime = 6f;
    //how long the show finger instructions
    public float durationTime = 6f;

	void Start () {
        mTipFinger = gameObject.GetComponent<SkeletonAnimation>();
        mTipFinger.AnimationName = string.Empty;
        mTipFinger.skeleton.A = 0f;
	}
	

    void Update() {
        
        if (tipRun) {
            if (currentTime >= intervalTime) {
                // Cycle: hidden for intervalTime, shown until intervalTime + durationTime, then
                // reset. With 6 and 6, the finger shows from 6 to 12 seconds and the count
                // restarts.
                if (currentTime >= intervalTime + durationTime) {
                    currentTime = 0f;
                    mTipFinger.AnimationName = string.Empty;
                    mTipFinger.skeleton.A = 0f;
                }
                else {
                    mTipFinger.AnimationName = "animation";
                    mTipFinger.skeleton.A = 1f;
                }
            }
            // Advances by the frame time, so the timing follows real seconds.
            currentTime += Time.deltaTime;
        }
    }
}
