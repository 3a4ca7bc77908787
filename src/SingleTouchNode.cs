/*
 * Runs a one-icon tap target: ShowNode moves it into place and shrinks its halo from scale 3 to
 * 0.9 over haloDuration. A tap grades the halo scale as Perfect or Good, and the end of the
 * sequence reports eMiss. In both cases the result goes to onTouchNodeCallback, then the node
 * destroys itself and raises onTouchNodeDestroy with a null node and eDestroy.
 */
using UnityEngine;
using DG.Tweening;
using SimpleJSON;
using System.Collections.Generic;

public class SingleTouchNode : MonoBehaviour 
{
	public float haloDuration = 3.5f;	//光圈收缩的动画播放时间
	public float offsetScale = 0.3f;

	protected Transform mHalo;
	protected GameObject mIcon;

	public event TouchNodeManager.TouchNodeCallback onTouchNodeCallback;
	public event TouchNodeManager.TouchNodeCallback onTouchNodeDestroy;

	void Awake()
	{
		mHalo = WJUtils.FindGameObjectByName(gameObject, "Halo").transform;
		mIcon = WJUtils.FindGameObjectByName(gameObject, "TouchIcon");
		NGUIEventDelegate eventDelegate = mIcon.GetComponent<NGUIEventDelegate>();
		eventDelegate.OnTouchBegin += OnTouchBegin;
		HideNode();
	}
	
	void Start () 
	{}

	void Update () 
	{}

	protected void OnTouchBegin(NGUIEventDelegate sender)
	{
		TouchNodeManager.E_TouchGrade grade = TouchNodeManager.E_TouchGrade.eGood;
        float ratio = JudgeRatio(mHalo.localScale.x, 1);
        if (ratio < 0.4f)
        {
            grade = TouchNodeManager.E_TouchGrade.ePerfect;
        }
		if (onTouchNodeCallback != null)
		{
			onTouchNodeCallback(mIcon.gameObject, grade);
		}
		sender.gameObject.GetComponent<BoxCollider>().enabled = false;
		DestroyTouchNode();
	}

	/// <summary>
	/// 判断比例
	/// </summary>
	/// <param name="triggerScale">触发比例</param>
	/// <param name="referScale">参考比例</param>
	protected float JudgeRatio(float triggerScale, float referScale)
	{
        // At scale 2 the ratio is 1 / 0.3 / 3 = 1.11, clamped to 1, which is Good; a scale between
        // 0.64 and 1.36 is Perfect.
        float ratio = Mathf.Abs(triggerScale - referScale) / offsetScale;
		ratio /= 3;
		ratio = Mathf.Clamp(ratio, 0f, 1f);
		return ratio;

	}

	protected void DestroyTouchNode()
	{
		mHalo.DOKill();
		gameObject.SetActive(false);
		Destroy(gameObject);
		if (onTouchNodeDestroy != null)
		{
			onTouchNodeDestroy(null, TouchNodeManager.E_TouchGrade.eDestroy);
		}
	}

	public void ShowNode(Vector3 position, int stage)
	{
		string spriteName = mIcon.GetComponent<UISprite>().spriteName;
		// The name keeps everything up to its last underscore and gets the stage number, so icon_0
		// at stage 2 becomes icon_2; a name without an underscore becomes just the number.
		spriteName = spriteName.Remove(spriteName.LastIndexOf("_") + 1);
		spriteName += stage;
		mIcon.GetComponent<UISprite>().spriteName = spriteName;
		gameObject.SetActive(true);
		transform.position = position;
		mHalo.localScale = new Vector3(3, 3, 1);
		mHalo.DOKill();
		Sequence seq = DOTween.Sequence();
		seq.Append(mHalo.DOScale(0.9f, haloDuration).SetEase(Ease.OutCubic));
		seq.AppendCallback(delegate ()	//在缩小光环的最后，即到达触摸时
		{
			if (onTouchNodeCallback != null)
			{
				onTouchNodeCallback(mIcon.gameObject, TouchNodeManager.E_TouchGrade.eMiss);
			}
			DestroyTouchNode();
		});
		// The id lets DOKill, DOPause and DOPlay on the halo reach this sequence, which Pause and
		// Resume rely on.
		seq.SetId(mHalo);
	}

	public void HideNode()
	{
		gameObject.SetActive(false);
		mHalo.localScale = Vector3.zero;
	}

	public void Pause()
	{
		mHalo.DOPause();
	}
	
	public void Resume()
	{
		mHalo.DOPlay();
	}
	

}
