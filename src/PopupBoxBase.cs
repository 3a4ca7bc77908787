// The game's base of its pop-up dialogs (Store, GetFreePanel, SceneLockPanel, InfoDialog, ...):
// Show scales the dialog in, Hide scales it out and by default destroys it; PopupCount counts the
// dialogs on screen.
using UnityEngine;
using DG.Tweening;

public class PopupBoxBase : MonoBehaviour
{
    public enum PopupMode
    {
        ScaleOutback,
        // As ScaleOutback, and the dialog's panel fades in and out as well.
        ScaleOutbackWithAlpha
    }

    // Dialogs shown and not yet hidden; a dialog destroyed while shown must take itself off.
    public static int PopupCount = 0;

    protected bool mIsShowed = false;
    protected bool mIsHiding = false;
    protected PopupMode mMode = PopupMode.ScaleOutback;
    protected Vector3 mShowScale = Vector3.one;
    protected ED_Void mShowCallback;

    void Awake()
    {
        mShowScale = transform.localScale;
        SuperAwake();
    }

    void Start()
    {
        SuperStart();
    }

    protected virtual void SuperAwake()
    {
    }

    protected virtual void SuperStart()
    {
    }

    // The dialog's prefab wired these buttons' onClick to OnButtonClick; with no prefab the
    // dialog wires them itself.
    protected void AddButtonClicks(params string[] names)
    {
        foreach (string name in names)
        {
            WJUtils.FindComponent<UIButton>(gameObject, name).onClick.Add(new EventDelegate(this, "OnButtonClick"));
        }
    }

    // Called when the dialog starts to scale in, after any delay.
    protected virtual void OnBeginShow()
    {
    }

    // Called when the dialog has scaled out, before the hide callback.
    protected virtual void OnHidedOver()
    {
    }

    public void Show(ED_Void callback, PopupMode mode)
    {
        Show(0f, callback, mode);
    }

    public void Show(float delay, ED_Void callback, PopupMode mode)
    {
        if (mIsShowed)
        {
            return;
        }
        mIsShowed = true;
        PopupCount++;
        mMode = mode;
        mShowCallback = callback;
        // Kept at zero size while the delay runs.
        transform.localScale = Vector3.zero;
        if (delay > 0f)
        {
            Invoke("BeginShow", delay);
        }
        else
        {
            BeginShow();
        }
    }

    // isDestroy: the dialog destroys itself once hidden.
    public void Hide(ED_Void callback, bool isDestroy = true)
    {
        if (mIsHiding)
        {
            return;
        }
        mIsHiding = true;
        CancelInvoke("BeginShow");
        if (mIsShowed)
        {
            mIsShowed = false;
            PopupCount--;
        }
        DOTween.Kill(transform);
        FadePanel(0f);
        transform.DOScale(Vector3.zero, 0.3f).SetEase(Ease.InOutBack).OnComplete(() =>
        {
            OnHidedOver();
            if (callback != null)
            {
                callback();
            }
            if (isDestroy)
            {
                Destroy(gameObject);
            }
        });
    }

    protected void BeginShow()
    {
        OnBeginShow();
        FadePanel(1f);
        transform.DOScale(mShowScale, 0.4f).SetEase(Ease.InOutBack).OnComplete(() =>
        {
            if (mShowCallback != null)
            {
                mShowCallback();
            }
        });
    }

    protected void FadePanel(float alpha)
    {
        if (mMode == PopupMode.ScaleOutbackWithAlpha)
        {
            UIPanel panel = GetComponent<UIPanel>();
            if (panel != null)
            {
                if (alpha > 0f)
                {
                    panel.alpha = 0f;
                }
                DOTween.To(() => panel.alpha, a => panel.alpha = a, alpha, 0.3f).SetId(transform);
            }
        }
    }
}
