/*
 * Receives its page as Host and is called after that page's SuperAwake, SuperStart and
 * loading-finished stages.
 */
using UnityEngine;

public abstract class PBaseProxy : MonoBehaviour
{
    public PBase Host { get; set; }

    public virtual void OnNotifySuperAwake()
    {
    }

    public virtual void OnNotifySuperStart()
    {
    }

    public virtual void OnNotifyLoaded()
    {
    }
}
