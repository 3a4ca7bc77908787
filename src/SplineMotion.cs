/*
 * Moves its object along a spline by distance run, adding a lateral offset. It raises onCallback
 * each time the end is reached. Speed and offset change through DOTween tweens keyed per object.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core.Surrogates;

/* 线路运动插件 */
public class SplineMotion : MonoBehaviour
{
	public delegate void SplineMotionCallback(SplineMotion splineMotion);
	public event SplineMotionCallback onCallback;
	
	public Spline spline;		// 路线
	public float speed = 0;			// 当前速度
	public bool isRun = false;		// 是否正在跑动

	protected float mHaveRanLength = 0;	// 已经跑动的距离长度

	[HideInInspector]
	public Vector3 positionOffset = Vector3.zero;	// 对路线左右的偏移
	
	void Awake()
	{
		
	}
	
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		if (isRun)
		{
			mHaveRanLength += speed * Time.deltaTime;	// 根据速度计算已经运动的长度

			// Progress is clamped only for placement. With length 100, 99 run, speed 25 and a 0.1s
			// frame, the total is 101.5 and progress 1.015. The object sits at the end, and the
			// 1.5 overshoot is dropped at the reset.
			float movePercent = mHaveRanLength / spline.Length;		// 计算已经运动的百分比

			float clampPercent = Mathf.Clamp(movePercent, 0, 1);	// 限制在0到1之间

			transform.rotation = spline.GetOrientationOnSpline(clampPercent);
			Vector3 positionOnSpline = spline.GetPositionOnSpline(clampPercent);
			transform.position = positionOnSpline + positionOffset;

			if (movePercent >= 1.0f)		// 已跑完整条路线
			{
				// With no subscriber the motion stops. With one, it runs on from 0 on whatever
				// spline is set.
				if (onCallback != null)
					onCallback(this);
				else
					isRun = false;

				mHaveRanLength = 0;
			}
		}
	}
	
	/* 运动重置 */
	public void Reset()
	{
		mHaveRanLength = 0;
		isRun = false;
	}
	
	/* 角色速度渐变到目标速度 */
	public Tween ChangeSpeedTween(float targetSpeed, float duration, TweenCallback action)
	{
		// Killing by id removes the running speed tween without completing it, so its OnComplete
		// callback never runs.
		DOTween.Kill(gameObject.name + "ChangeSpeedTween");
		
		Tween tween = DOTween.To(
			() => speed,
			(_speed) => speed = _speed,
			targetSpeed, duration);

		tween.OnComplete(action);
		tween.SetId(gameObject.name + "ChangeSpeedTween");

		return tween;
	}

	/* 角色向路线的一边偏移 */
	public Tween ChangePositionOffsetTween(Vector3 targetPositionOffset, float duration)
	{
		DOTween.Kill(gameObject.name + "ChangePositionOffsetTween");

		Tween tween = DOTween.To(
			() => (Vector3Wrapper)positionOffset, 
			(offset) => positionOffset = offset, 
			targetPositionOffset, duration);
		
		tween.SetId(gameObject.name + "ChangePositionOffsetTween");
		
		return tween;
	}
}
