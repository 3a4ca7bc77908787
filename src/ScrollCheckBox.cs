/*
 * Makes sibling checkboxes behave like a radio group: selecting one deselects every other
 * ScrollCheckBox under the same parent. Each of the two buttons raises OnClick, but only a click
 * on the unselected button also selects. A change in selection marks the object dirty, and the
 * refresh then shows the matching button and shows, fades in or hides the target page.
 */
using DG.Tweening;
using UnityEngine;

public class ScrollCheckBox : DirtyObject
{
    public delegate void EventScrollCheckBox(ScrollCheckBox sender);

    public event EventScrollCheckBox OnClick;

    public string ScrollItemKey = string.Empty;

    public UIButton SelectedButton;
    public UIButton UnSelectedButton;

    public GameObject TargetPage;

    public bool IsChoosed;
    protected bool mIsSelected = false;

    public bool IsSelected
    {
        get { return mIsSelected; }
        set
        {
            if (mIsSelected != value)
            {
                mIsSelected = value;

                if (mIsSelected)
                {
                    // The result includes this box because the search covers the parent's whole
                    // subtree, so the loop skips it. Setting the others to false does not recurse,
                    // since they return at the equality check and never query.
                    var checkBoxes = QueryCheckBoxsInParent();
                    if (null != checkBoxes)
                    {
                        for (int i = 0; i < checkBoxes.Length; ++i)
                        {
                            if (checkBoxes[i] != this)
                            {
                                checkBoxes[i].IsSelected = false;
                            }
                        }
                    }
                }

                Dirty();
            }
        }
    }

    void Start()
    {
        // The strings must match the handler method names below.
        SelectedButton.onClick.Add(new EventDelegate(this, "OnClickSelecteBtn"));
        UnSelectedButton.onClick.Add(new EventDelegate(this, "OnClickUnSelecteBtn"));
    }

    protected ScrollCheckBox[] QueryCheckBoxsInParent()
    {
        // Needs a parent transform; by default GetComponentsInChildren also finds deeper nested
        // boxes and skips inactive ones.
        GameObject goParent = transform.parent.gameObject;
        return goParent.GetComponentsInChildren<ScrollCheckBox>();
    }

    protected void OnClickSelecteBtn()
    {
        if (null != OnClick)
        {
            OnClick(this);
        }
    }

    protected void OnClickUnSelecteBtn()
    {
        if (null != OnClick)
        {
            OnClick(this);
        }

        // OnClick runs before selection changes, so handlers still see the old state.
        IsSelected = true;
    }

    protected override void OnDoRefresh()
    {
        base.OnDoRefresh();
        SelectedButton.gameObject.SetActive(mIsSelected);
        UnSelectedButton.gameObject.SetActive(!mIsSelected);
        if (TargetPage)
        {
            UIPanel panel = TargetPage.GetComponent<UIPanel>();
            if (panel)
            {
                // Stops any running fade tagged with this panel so that a quick reselect does not
                // leave a stale tween running.
                DOTween.Kill(panel);
                if (mIsSelected)
                {
                    panel.gameObject.SetActive(true);
                    // Only fades when the panel is not already opaque, taking alpha to 1 over 0.3
                    // seconds.
                    if (1f != panel.alpha)
                    {
                        DOTween.To(() => panel.alpha, (alpha) => panel.alpha = alpha, 1f, 0.3f)
                            .SetId(panel);
                    }
                }
                else
                {
                    panel.gameObject.SetActive(false);
                }
            }
            else
            {
                TargetPage.gameObject.SetActive(mIsSelected);
            }
        }
    }
}
