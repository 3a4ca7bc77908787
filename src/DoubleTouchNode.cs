/*
 * Runs a two-icon tap target: ShowNode shrinks each halo from scale 3 to 0.9 over haloDuration,
 * and a tap on an icon is graded by how near its halo is to scale 1 and reported through
 * onTouchNodeCallback. mTouchScale holds -1 until an icon is tapped, then the halo scale at that
 * tap. The node destroys itself once both icons are tapped or when halo 1's sequence ends, then
 * raises onTouchNodeDestroy. Awake expects children named Halo_0, Halo_1, TouchIcon_0, TouchIcon_1
 * and ChainLightning.
 */
using UnityEngine;
using DG.Tweening;
using SimpleJSON;
using System.Collections.Generic;

public class DoubleTouchNode : MonoBehaviour 
{
	public float haloDuration = 3.5f;	//光圈收缩的动画播放时间
	public float offsetScale = 0.3f;

	protected Transform[] mHalo;
	protected GameObject[] mIcon;
	protected float[] mTouchScale;
	protected GameObject mChainLightning;


	public event TouchNodeManager.TouchNodeCallback onTouchNodeCallback;
	public event TouchNodeManager.TouchNodeCallback onTouchNodeDestroy;

	void Awake()
	{
		mHalo = new Transform[2];
		mIcon = new GameObject[2];
		mTouchScale = new float[2];

		for (int i = 0; i < 2; i++)
		{
			mHalo[i] = WJUtils.FindGameObjectByName(gameObject, "Halo_" + i).transform;
			mIcon[i] = WJUtils.FindGameObjectByName(gameObject, "TouchIcon_" + i);
			NGUIEventDelegate eventDelegate = mIcon[i].GetComponent<NGUIEventDelegate>();
			eventDelegate.OnTouchBegin += OnTouchBegin;
			mTouchScale[i] = -1;
		}
		mChainLightning = WJUtils.FindGameObjectByName(gameObject, "ChainLightning");
		HideNode();
	}
	
	void Start () 
	{
	
	}

	void Update () 
	{
	
	}

	protected void OnTouchBegin(NGUIEventDelegate sender)
	{
		// Turning off the collider keeps a second tap on the same icon from grading it again.
		sender.gameObject.GetComponent<BoxCollider>().enabled = false;

		string[] nameParts = sender.name.Split('_');
		// The index comes from the text after the underscore in the icon's name, so TouchIcon_1
		// gives 1.
		int index = int.Parse(nameParts[1]);
		int otherIndex = (index + 1) % 2;
		mTouchScale[index] = mHalo[index].localScale.x;

		TouchNodeManager.E_TouchGrade grade = TouchNodeManager.E_TouchGrade.eGood;
		float ratio = JudgeRatio(mTouchScale[index], 1);
		if (ratio < 0.4f)
		{
			grade = TouchNodeManager.E_TouchGrade.ePerfect;
		}
		if (onTouchNodeCallback != null)
		{
			onTouchNodeCallback(mIcon[index], grade);
		}

		// A positive scale means the other icon was already tapped, so this tap finishes the pair.
		if (mTouchScale[otherIndex] > 0)
		{
			DestroyTouchNode();
		}
		// Destroy takes effect after the current frame, so these lines still run after
		// DestroyTouchNode.
		mChainLightning.SetActive(false);
		mHalo[index].gameObject.SetActive(false);
		mIcon[index].gameObject.SetActive(false);
	}

	/// <summary>
	/// 判断比例
	/// </summary>
	/// <param name="triggerScale">触发比例</param>
	/// <param name="referScale">参考比例</param>
	protected float JudgeRatio(float triggerScale, float referScale)
	{
        // Example: a tap at scale 1.2 with offsetScale 0.3 gives 0.2 / 0.3 / 3 = 0.22, under the
        // 0.4 Perfect line; any scale within 0.36 of 1 is Perfect, and at the start scale 3 the
        // ratio clamps to 1.
        float ratio = Mathf.Abs(triggerScale - referScale)/offsetScale;
		ratio /= 3;
		ratio = Mathf.Clamp(ratio, 0f, 1f);
		return ratio;

	}

	protected void DestroyTouchNode()
	{
		for (int i = 0; i < 2; i++)
		{
			mHalo[i].DOKill();
		}
		gameObject.SetActive(false);
		Destroy(gameObject);
		if (onTouchNodeDestroy != null)
		{
			onTouchNodeDestroy(null, TouchNodeManager.E_TouchGrade.eDestroy);
		}
	}

	protected void TouchNode0TimeUp()
	{
		// Icon 0's timeout only reports a miss when that icon is untapped; it does not destroy the
		// node.
		if (onTouchNodeCallback != null && mTouchScale[0] < 0)
		{
			onTouchNodeCallback(mIcon[0], TouchNodeManager.E_TouchGrade.eMiss);
		}
		
	}
	
	protected void TouchNode1TimeUp()
	{
		if (onTouchNodeCallback != null && mTouchScale[1] < 0)
		{
			onTouchNodeCallback(mIcon[1], TouchNodeManager.E_TouchGrade.eMiss);
		}
		DestroyTouchNode();
	}

	public void ShowNode(Vector3 position0, Vector3 position1, int stage)
	{
		string spriteName = mIcon[0].GetComponent<UISprite>().spriteName;
		spriteName = spriteName.Remove(spriteName.LastIndexOf("_") + 1);
		spriteName += stage;
		mIcon[0].GetComponent<UISprite>().spriteName = spriteName;
		mIcon[1].GetComponent<UISprite>().spriteName = spriteName;
		gameObject.SetActive(true);
		mHalo[0].position = position0;
		mIcon[0].transform.position = position0;
		mHalo[1].position = position1;
		mIcon[1].transform.position = position1;
		for (int i = 0; i < 2; i++)
		{
			mHalo[i].localScale = new Vector3(3, 3, 1);
			mHalo[i].DOKill();
			Sequence seq = DOTween.Sequence();
			seq.Append(mHalo[i].DOScale(0.9f, haloDuration).SetEase(Ease.OutCubic));
			if (i == 0)
			{
				seq.AppendCallback(TouchNode0TimeUp);
			}
			else 
			{
				seq.AppendCallback(TouchNode1TimeUp);
			}
			// The id lets DOKill, DOPause and DOPlay on the halo reach this sequence.
			seq.SetId(mHalo[i]);
		}
	}

	/// <summary>
	/// 隐藏节点
	/// </summary>
	public void HideNode()
	{
		gameObject.SetActive(false);
		for (int i = 0; i < 2; i++)
		{
			mHalo[i].localScale = Vector3.zero;
		}
	}

	public void Pause()
	{
		for (int i = 0; i < 2; i++)
		{
			mHalo[i].DOPause();
		}
	}
	
	public void Resume()
	{
		for (int i = 0; i < 2; i++)
		{
			mHalo[i].DOPlay();
		}
	}
	

}
