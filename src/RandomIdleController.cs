using UnityEngine;

/// <summary>
/// Counts up to intervalTime while enabled, then plays soundKey, raises OnTrigger once and switches
/// itself off; set isEnable again to re-arm.
/// </summary>
public class RandomIdleController : MonoBehaviour {
	
    public ED_Void OnTrigger;
	bool isRun = false;
	public float intervalTime = 10;
	public string soundKey       = string.Empty;
        float currentTime = 0;
        public bool isEnable
        {
            get { return isRun; }
            set
            {
                // Any assignment restarts the countdown from zero, even when the value is
                // unchanged.
                currentTime = 0;
                isRun = value;
            }
        }

	void Start () {
        }

        // Update is called once per frame
        void Update()
        {
            if (isRun)
            {
                if (currentTime >= intervalTime)
                {
                    isEnable = false;
                    Common.PlaySoundEffect(soundKey);
                    if (OnTrigger != null) OnTrigger();
                }
                // Advances by the frame time, so intervalTime is in real seconds at any frame rate.
                currentTime += Time.deltaTime;
            }
	}
}
