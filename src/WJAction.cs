/*
 * Plays show and hide scale animations on dialog objects with HOTween. Each call first stops the
 * transform's running tweens and reads its current scale as the full size. Showing shrinks the
 * object and then tweens it back up. Hiding tweens it down to a tenth; the completion handler then
 * deactivates it, restores the full size and calls the caller's callback. The completion
 * parameters reach the handlers as an object array: the object at 0, the callback at 1 and, for
 * hide, the full scale at 2.
 */
using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// 此脚本定义一些常用的动作函数
/// </summary>
public class WJAction : MonoBehaviour
{
	#region 窗口动作

	/// <summary>
	/// 窗口动作类型
	/// </summary>
	public enum DialogAnimationType
	{
		Scale,
		ScaleEaseBack,
	}

	/// <summary>
	/// 动作窗口代理类型
	/// </summary>
	public delegate void OnActionDialogCompleteDelegate(GameObject go);

	/// <summary>
	/// 执行窗口显示动作
	/// </summary>
	/// <param name="go">要执行动作的游戏对象</param>
	/// <param name="type">动作类型</param>
	/// <param name="onCompleteCallback">动作完成回调</param>
	public static void ActionShowDialog(GameObject go, DialogAnimationType type, OnActionDialogCompleteDelegate onCompleteCallback = null)
	{
		Transform trans = go.transform;
		// Stops any tween still running on this transform, so the scale read next is whatever that
		// tween left behind.
		HOTween.Kill(trans);
		Vector3 OrigScale = new Vector3(trans.localScale.x, trans.localScale.y, trans.localScale.z);
		// Example with a full scale of 1: it starts at 0.3, grows to 1.2 over 0.2 s, drops to 0.8
		// over 0.1 s, then settles at 1.0 over 0.1 s.
		trans.localScale *= 0.3f;
		if (type == DialogAnimationType.Scale)
		{
			SequenceParms sParms = new SequenceParms();
			// The object and callback become e.parms[0] and e.parms[1] in
			// OnActionShowDialogComplete.
			sParms.OnComplete(OnActionShowDialogComplete, go, onCompleteCallback);
			Sequence s = new Sequence(sParms);
			s.Append(HOTween.To(trans, 0.2f, "localScale", OrigScale * 1.2f));
			s.Append(HOTween.To(trans, 0.1f, "localScale", OrigScale * 0.8f));
			s.Append(HOTween.To(trans, 0.1f, "localScale", OrigScale * 1.0f));
			s.Play();
		}
		else if (type == DialogAnimationType.ScaleEaseBack)
		{
			TweenParms parms = new TweenParms();
			parms.OnComplete(OnActionShowDialogComplete, go, onCompleteCallback);
			parms.Ease(EaseType.EaseOutBack);
			parms.Prop("localScale", OrigScale);
			HOTween.To(trans, 0.6f, parms);
		}
		// Activation comes after the scale is shrunk and the tween is started, so the dialog first
		// appears at the reduced size.
		if (!go.activeSelf) go.SetActive(true);
	}

	/// <summary>
	/// 执行窗口隐藏动作
	/// </summary>
	/// <param name="go">要执行动作的游戏对象</param>
	/// <param name="type">动作类型</param>
	/// <param name="onCompleteCallback">动作完成回调</param>
	public static void ActionHideDialog(GameObject go, DialogAnimationType type, OnActionDialogCompleteDelegate onCompleteCallback = null)
	{
		Transform trans = go.transform;
		HOTween.Kill(trans);
		// Hiding ends at a tenth of this scale, and the completion callback restores this scale.
		Vector3 OrigScale = new Vector3(trans.localScale.x, trans.localScale.y, trans.localScale.z);
		if (type == DialogAnimationType.Scale)
		{
			SequenceParms sParms = new SequenceParms();
			// The full scale is passed as a third parameter so the hide handler can restore it.
			sParms.OnComplete(OnActionHideDialogComplete, go, onCompleteCallback, OrigScale);
			Sequence s = new Sequence(sParms);
			s.Append(HOTween.To(trans, 0.2f, "localScale", OrigScale * 1.3f));
			// With a full scale of 1, it swells to 1.3, then falls to 0.1, taking 0.4 s in total.
			s.Append(HOTween.To(trans, 0.2f, "localScale", OrigScale * 0.1f));
			s.Play();
		}
		else if (type == DialogAnimationType.ScaleEaseBack)
		{
			TweenParms parms = new TweenParms();
			parms.OnComplete(OnActionHideDialogComplete, go, onCompleteCallback, OrigScale);
			parms.Ease(EaseType.EaseInBack);
			parms.Prop("localScale", OrigScale * 0.1f);
			HOTween.To(trans, 0.4f, parms);
		}
	}

	/// <summary>
	/// 动作显示窗口动作完成回调
	/// </summary>
	private static void OnActionShowDialogComplete(TweenEvent e)
	{
		GameObject go = (GameObject)((object[])e.parms)[0];
		// The callback parameter defaults to null, so it is checked before the call.
		if (((object[])e.parms).Length > 1 && ((object[])e.parms)[1] != null)
			((OnActionDialogCompleteDelegate)((object[])e.parms)[1])(go);
	}

	/// <summary>
	/// 动作隐藏窗口动作完成回调
	/// </summary>
	private static void OnActionHideDialogComplete(TweenEvent e)
	{
		GameObject go = (GameObject)((object[])e.parms)[0];
		go.SetActive(false);
		// The next show reads the current scale as the full size, so without this restore it would
		// treat a tenth as full size.
		go.transform.localScale = (Vector3)((object[])e.parms)[2];
		if (((object[])e.parms).Length > 1 && ((object[])e.parms)[1] != null)
			((OnActionDialogCompleteDelegate)((object[])e.parms)[1])(go);
	}

	#endregion
}
