/*
 * Manages gift bubbles that drift up the bottom of the screen and burst on touch, reusing them
 * through a static pool. CreatGigtBubble takes a bubble from BubbleQueue or instantiates the
 * prefab, resets its look, position and callback, and starts the drift tweens. A tap runs Explode,
 * which stops the tweens, plays the burst, runs the callback, and either flies the icon to the
 * "Goback" object or hides it. Every ending path, including a bubble that drifts off the top
 * unpopped, enqueues the bubble for reuse.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;

public class P003GigtBubble : MonoBehaviour
{
    public delegate void OnBubbleExplode();
    protected OnBubbleExplode onBubbleExplode;

    #region "GUI Elements"
    protected ParticleSystem Boom;
    protected UISprite BubbleBack;
    protected UILabel GiftCountLab;
    protected UISprite GiftIcon;
    /// <summary>
    /// A bubble enters the pool when its drift ends or its burst finishes, and creation takes from
    /// it before instantiating.
    /// </summary>
    public static Queue<P003GigtBubble> BubbleQueue = new Queue<P003GigtBubble>();
    #endregion

    #region "Tween Params"
    protected bool TurnLeft;
    /// <summary>
    /// Horizontal centre picked at creation; sideways wandering stays within 80 units of it.
    /// </summary>
    protected float OriginX;
    protected Tween ScaleTween;
    protected Tween RotateTween;
    protected Tween MoveYTween;
    protected Tween MoveXTween;
    /// <summary>
    /// Blocks repeated taps from bursting twice; reset only when the bubble is handed out again.
    /// </summary>
    protected bool HasExploded;
    protected bool IsCoins;
    #endregion

    void Awake()
    {
        // Tapping the back sprite runs Explode; dragging is turned off so a touch only pops.
        BubbleBack = transform.FindChild("BubbleBack").GetComponent<UISprite>();
        GiftCountLab = GetComponentInChildren<UILabel>();

        DragObject dragObject = BubbleBack.gameObject.AddComponent<DragObject>();
        dragObject.CanDragMove = false;
        dragObject.NoTouchEffect = true;
        dragObject.OnTouchBegin += Explode;

        GiftIcon = transform.FindChild("GiftIcon").GetComponent<UISprite>();
        Boom = transform.FindChild("Bubble_02").GetComponent<ParticleSystem>();
    }


    #region "Interface"
    public static P003GigtBubble CreatGigtBubble(string spriteName, int number, bool isCoins, OnBubbleExplode callBack = null, GameObject parent = null)
    {
        P003GigtBubble bubble;
        if (BubbleQueue.Count == 0)
        {
            // With an active object, Awake runs inside AddComponent, so the child fields are ready
            // before they are set below.
            GameObject bubbleObject = WJUtils.InstantiatePrefab("Entities/Items/Prefab/GiftBubble", parent ?? GameObject.Find("Screen_Bottom"), true);
            bubble = bubbleObject.AddComponent<P003GigtBubble>();
        }
        else
        {
            bubble = BubbleQueue.Dequeue();
        }

        // A pooled bubble keeps whatever its last run left, e.g. sitting at the back button with a
        // transparent icon, so position, alphas and flags are all reset here.
        bubble.IsCoins = isCoins;

        bubble.BubbleBack.alpha = 1;
        bubble.GiftIcon.alpha = 1;
        bubble.GiftIcon.spriteName = spriteName;
        // Zero shows no count; 3 shows "3".
        bubble.GiftCountLab.text = number == 0 ? string.Empty : number.ToString();
        bubble.onBubbleExplode = callBack;
        // Integer Random.Range gives -500 to 499; each bubble starts at local y -50.
        bubble.OriginX = Random.Range(-500, 500);
        bubble.transform.localPosition = new Vector3(bubble.OriginX, -50, 0);
        
        bubble.HasExploded = false;

        if (bubble.Boom)
        {
            // Boom was detached on an earlier burst; reattaching and centring it makes a reused
            // bubble burst at its own spot.
            bubble.Boom.transform.parent = bubble.transform;
            bubble.Boom.transform.localPosition = Vector3.zero;
        }

        bubble.DriftBubble();

        return bubble;
    }


    protected bool Explode(DragObject sender)
    {
        if (HasExploded)
        {
            return false;   //阻止事件继续冒泡DispatchEvent（start游戏没开出来就又点击）
        }
        HasExploded = true;
        // Stopping the tweens freezes the bubble where it was tapped before the icon flies.
        KillAllTween();

        BubbleBack.alpha = 0;
        if (Boom)
        {
            // Detached so the burst keeps playing where it happened while the bubble moves away.
            Boom.transform.parent = null;
            Boom.Play();
            Common.PlaySoundEffect("P003:008");

            if (onBubbleExplode != null)
            {
                onBubbleExplode();
            }

            // The icon flies to the back button only when a callback exists; otherwise it is
            // hidden and the bubble goes straight back into the pool.
            FlyToGobackButton(onBubbleExplode != null);
        }
        else
        {
            if (onBubbleExplode != null)
            {
                onBubbleExplode();
            }

            FlyToGobackButton(onBubbleExplode != null);
        }

        return false;
    }


    #endregion

    #region "动画相关方法"
    /// <summary>
    /// 杀死气泡自身的tween
    /// </summary>
    protected void KillAllTween()
    {
        if (ScaleTween != null)
        {
            ScaleTween.Kill();
        }
		
		if (MoveYTween != null) 
		{
			MoveYTween.Kill();
		}
		
		if (MoveXTween != null) 
		{
			MoveXTween.Kill();
		}
		
		if (RotateTween != null) 
		{
			RotateTween.Kill();
		}
    }


    protected void DriftBubble()
    {
        // Rises from -50 to local y 1400 in 14 s, about 104 units per second, while the back
        // sprite turns 720 degrees in the same time; an untouched bubble is pooled at the top.
        MoveYTween = transform.DOLocalMoveY(1400, 14).SetEase(Ease.Linear).OnComplete(delegate()
            {
                KillAllTween();
                BubbleQueue.Enqueue(this);
            });
        RotateTween = BubbleBack.transform.DOLocalRotate(Vector3.forward * 720, 14, RotateMode.LocalAxisAdd);
        TurnScale();
        TurnDirection();
    }

    protected void TurnScale()
    {
        float targetScale = Random.Range(0.8f, 1.4f);
        // Duration is the scale gap divided by 0.5, for example going from 1.0 to 1.4 takes 0.8 s.
        // It is measured against BubbleBack's own scale, which the tween changes, and the tween
        // restarts itself forever until killed.
        ScaleTween = BubbleBack.transform.DOScale(targetScale, Mathf.Abs(BubbleBack.transform.localScale.x - targetScale) / 0.5f);
        ScaleTween.SetEase(Ease.Linear);

        ScaleTween.OnComplete(TurnScale);
    }

    protected void TurnDirection()
    {
        // Integer Random.Range gives an offset from -80 to 79, and speed is 50 units per second,
        // so a 40-unit move takes 0.8 s; each finish picks a new target until killed.
        float targetX = OriginX + Random.Range(-80, 80);

        MoveXTween = transform.DOLocalMoveX(targetX, Mathf.Abs(transform.localPosition.x - targetX) / 50);
        MoveXTween.SetEase(Ease.Linear);

        MoveXTween.OnComplete(TurnDirection);
    }

    protected void FlyToGobackButton(bool needFly)
    {
        if (!needFly)
        {
            GiftIcon.alpha = 0;
            KillAllTween();
            BubbleQueue.Enqueue(this);
        }
        else
        {
            // Flies in world space to the back button over 1 s, fades the icon over 0.2 s, then
            // returns the bubble to the pool.
            Vector3 goBackPos = GameObject.Find("Goback").transform.position;
            //移动
            DOTween.To(() => transform.position, (pos) => transform.position = pos, goBackPos, 1.0f).OnComplete(
            delegate()
            {
                if (IsCoins)
                {
                    // The coin sound plays only for coin bubbles.
                    Common.PlaySoundEffect("Common:017");
                }
                DOTween.To(() => GiftIcon.alpha, (alpha) => GiftIcon.alpha = alpha, 0, 0.2f).OnComplete(delegate()
                {
                    KillAllTween();
                    BubbleQueue.Enqueue(this);
                });
            });
        }
    }
    #endregion
}
