// The framework's application object: the MonoBehaviour base of the first scene's script. It is
// kept across scenes, starts the application and turns Unity's pause messages into background /
// foreground calls.
using UnityEngine;

public class WJApplication : MonoBehaviour
{
    public enum MoreGameEvent
    {
        Show,
        Selected,
        Close,
    }

    public static WJApplication AppInstance { get; private set; }

    protected void Awake()
    {
        AppInstance = this;
        DontDestroyOnLoad(gameObject);
    }

    protected void Start()
    {
        OnApplicationStart();
    }

    protected void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            OnApplicationDidEnterBackground();
        }
        else
        {
            OnApplicationWillEnterForeground();
        }
    }

    public virtual void OnApplicationStart()
    {
    }

    public virtual void OnApplicationWillEnterForeground()
    {
    }

    public virtual void OnApplicationDidEnterBackground()
    {
    }

    public virtual void OnMoreGameEvent(MoreGameEvent e)
    {
    }
}
