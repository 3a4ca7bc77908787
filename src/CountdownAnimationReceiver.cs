using UnityEngine;

/// <summary>
/// Bridge between the countdown animation's events and code; the animation clip must call these
/// methods by name.
/// </summary>
public class CountdownAnimationReceiver : MonoBehaviour
{
    public event ED_Void onCountdownFinish;

    // Use this for initialization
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

    //**************************************** Animation call ****************************************//
    public void PlaySound()
    {
        Common.PlaySoundEffect("P007:003");
    }
    
    /// <summary>
    /// Fired from the final animation event, so listeners start the game after the countdown ends.
    /// </summary>
    public void OnFinish()
    {
        if (null != onCountdownFinish)
        {
            onCountdownFinish();
        }
    }
}
