/*
 * Parents a widget to a side container and slides or fades it in and out with DOTween. PlaceToSide
 * moves it under "UI Root/Screen_<side>" and puts it at either the show or the hide position.
 * MoveIn and MoveOut tween localPosition between those two positions, and FadeIn and FadeOut tween
 * the UIWidget alpha. Both positions come from the widget's own bounds. At unit scale, the show
 * position puts the widget's edge on the container origin from the inside, and the hide position
 * puts it there from the outside.
 */
using UnityEngine;
using DG.Tweening;

public class KeepSideWidget : MonoBehaviour
{
    public bool autoPlaceMove = false;
    public UIAnchor.Side side = UIAnchor.Side.Center;
    public Vector2 offset = Vector2.zero;

    public delegate void EventKeepSideWidget(KeepSideWidget sender);

	void Start ()
	{
	    if (autoPlaceMove)
	    {
            PlaceToSide(side);
	    }
	}

    public void PlaceToSide(UIAnchor.Side side, bool isShowed = false)
    {
        this.side = side;
        // The container path is built from the enum name, so Bottom gives "UI Root/Screen_Bottom".
        WJUtils.AddChild(GameObject.Find("UI Root/Screen_" + side), this.gameObject);
        // The position is set after reparenting because it is local to the new parent; the default
        // hidden position readies the widget for MoveIn.
        gameObject.transform.localPosition = isShowed ? CalcShowLocalPosition() : CalcHideLocalPosition();
    }

    public void MoveIn(float duration = 0.3f, Ease ease = Ease.InOutSine, EventKeepSideWidget callback = null, float delay = 0)
    {
        // Killing the running move makes a new move start from the current position, and the
        // killed tween's OnComplete callback does not fire.
        gameObject.transform.DOKill();
        gameObject.transform.DOLocalMove(CalcShowLocalPosition(), duration)
            .SetEase(ease)
            .OnComplete(()=>
            {
                if (callback != null) callback(this);  
            })
            .SetDelay(delay);
    }

    public void MoveOut(float duration = 0.3f, Ease ease = Ease.InOutSine, EventKeepSideWidget callback = null, float delay = 0)
    {
        gameObject.transform.DOKill();
        gameObject.transform.DOLocalMove(CalcHideLocalPosition(), duration)
            .SetEase(ease)
            .OnComplete(()=>
            {
                if (callback != null) callback(this);
            })
            .SetDelay(delay);
    }

    public void FadeIn(float duration = 0.3f, Ease ease = Ease.InOutSine, EventKeepSideWidget callback = null)
    {
        // A UIWidget is required on this GameObject, since its alpha is read and written.
        var widget = gameObject.GetComponent<UIWidget>();
        // Kills tweens whose id is the widget, as the tweens started below are given that id.
        DOTween.Kill(widget);
        // The tween starts from the current alpha, so a fade interrupted halfway resumes from
        // there.
        DOTween.To(() => widget.alpha, (a) => widget.alpha = a, 1, duration)
            .SetId(widget)
            .SetEase(ease)
            .OnComplete(() => {
                if (callback != null) callback(this);
            });
    }

    public void FadeOut(float duration = 0.3f, Ease ease = Ease.InOutSine, EventKeepSideWidget callback = null)
    {
        var widget = gameObject.GetComponent<UIWidget>();
        // The same id-based kill also cancels a running FadeIn, so its callback is skipped.
        DOTween.Kill(widget);
        DOTween.To(() => widget.alpha, (a) => widget.alpha = a, 0, duration)
            .SetId(widget)
            .SetEase(ease)
            .OnComplete(() =>
            {
                if (callback != null) callback(this);
            });
    }

    protected virtual Vector2 CalcShowLocalPosition()
    {
        // Bounds are measured in the widget's local space on each call, so size changes are picked
        // up.
        var bounds = NGUIMath.CalculateRelativeWidgetBounds(gameObject.transform);
        var retPos = Vector2.zero;
        switch (side)
        {
            case UIAnchor.Side.Bottom:
                // Example: with bounds centred at (0,0) and extents (100,50), Bottom shows at
                // (0,50), with the lower edge on the origin, and hides at (0,-50).
                retPos = -bounds.center + new Vector3(0, bounds.extents.y);
                break;
            case UIAnchor.Side.BottomLeft:
                retPos = -bounds.center + new Vector3(bounds.extents.x, bounds.extents.y);
                break;
            case UIAnchor.Side.BottomRight:
                retPos = -bounds.center + new Vector3(-bounds.extents.x, bounds.extents.y);
                break;
            case UIAnchor.Side.Center:
                retPos = -bounds.center;
                break;
            case UIAnchor.Side.Left:
                retPos = -bounds.center + new Vector3(bounds.extents.x, 0);
                break;
            case UIAnchor.Side.Right:
                retPos = -bounds.center + new Vector3(-bounds.extents.x, 0);
                break;
            case UIAnchor.Side.TopLeft:
                retPos = -bounds.center + new Vector3(bounds.extents.x, -bounds.extents.y);
                break;
            case UIAnchor.Side.Top:
                retPos = -bounds.center + new Vector3(0, -bounds.extents.y);
                break;
            case UIAnchor.Side.TopRight:
                retPos = -bounds.center + new Vector3(-bounds.extents.x, -bounds.extents.y);
                break;
        }

        // The offset shifts both the show and the hide position equally, so the slide distance is
        // unchanged.
        return retPos + offset;
    }

    protected virtual Vector2 CalcHideLocalPosition()
    {
        var bounds = NGUIMath.CalculateRelativeWidgetBounds(gameObject.transform);
        var retPos = Vector2.zero;
        switch (side)
        {
            case UIAnchor.Side.Bottom:
                retPos = -bounds.center + new Vector3(0, -bounds.extents.y);
                break;
            case UIAnchor.Side.BottomLeft:
                // Corner sides hide vertically: the x matches the show position and only y flips.
                retPos = -bounds.center + new Vector3(bounds.extents.x, -bounds.extents.y);
                break;
            case UIAnchor.Side.BottomRight:
                retPos = -bounds.center + new Vector3(-bounds.extents.x, -bounds.extents.y);
                break;
            case UIAnchor.Side.Center:
                // Center hides at the same place it shows, so MoveOut leaves a centred widget in
                // place; FadeOut can hide it instead.
                retPos = -bounds.center;
                break;
            case UIAnchor.Side.Left:
                retPos = -bounds.center + new Vector3(-bounds.extents.x, 0);
                break;
            case UIAnchor.Side.Right:
                retPos = -bounds.center + new Vector3(bounds.extents.x, 0);
                break;
            case UIAnchor.Side.TopLeft:
                retPos = -bounds.center + new Vector3(bounds.extents.x, bounds.extents.y);
                break;
            case UIAnchor.Side.Top:
                retPos = -bounds.center + new Vector3(0, bounds.extents.y);
                break;
            case UIAnchor.Side.TopRight:
                retPos = -bounds.center + new Vector3(-bounds.extents.x, bounds.extents.y);
                break;
        }

        return retPos + offset;
    }
}
