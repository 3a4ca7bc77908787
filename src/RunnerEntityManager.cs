/*
 * Builds the runners at Awake from children named Runner_0 upward, placing runner i on lane i.
 * Each spline finish becomes onSplineMotionFinishCallback, with a track segment index worked out
 * from every runner's finish count.
 */
using UnityEngine;
using System.Collections.Generic;


public class RunnerEntityManager : MonoBehaviour
{
	public delegate void SplineMotionFinishCallback(RunnerEntity runnerEntity,int nextTrackSegmentIndex);
	public event SplineMotionFinishCallback onSplineMotionFinishCallback;

	[HideInInspector]
	public int totalRunnerCount = 1;	// 默认是1个


	public int lastTrackSegmentIndex;//最后一个完成index
	public int headTrackSegmentIndex;//头一个完成index


	List<RunnerEntity> mRunnerEntityList;

	void Awake()
	{
		mRunnerEntityList = new List<RunnerEntity>();
		for (int i=0; i<totalRunnerCount; ++i)
		{
			GameObject entityObj = WJUtils.FindGameObjectByName(gameObject, "Runner_" + i);
			
			// Adding RunnerEntity to an active object runs its Awake at once, which creates the
			// SplineMotion read on the next lines.
			RunnerEntity runnerEntity = entityObj.AddComponent<RunnerEntity>();
			
			mRunnerEntityList.Add(runnerEntity);
			
			runnerEntity.SetCurSplinePathIndex(i);
			runnerEntity.GetSplineMotion().positionOffset = new Vector3(runnerEntity.RunnerSpace * (i-1), 0, 0);	// the offset of that lane, as Turn gives it
			
			runnerEntity.GetSplineMotion().onCallback += SplineMotionFinish;
		}
	}

	void Start()
	{
	}

	void Update()
	{
	}

	/* 路线运动完成回调处理函数 */
	protected void SplineMotionFinish(SplineMotion splineMotion)
	{
		RunnerEntity runnerEntity = null;

		for (int i=0; i<mRunnerEntityList.Count; ++i)
		{
			RunnerEntity entity = mRunnerEntityList[i];

			if (splineMotion == entity.GetSplineMotion())
			{
				entity.SetSplineFinishCount(entity.GetSplineFinishCount()+1);
				runnerEntity = entity;
				break;
			}
		}
		

		//加下面优化代码，可能会有1分钟遮罩的问题
		int nextTrackSegmentIndex = runnerEntity.GetSplineFinishCount();


		// headTrackSegmentIndex ends as the lowest finish count among runners.
		// lastTrackSegmentIndex only rises, to the highest count. The index passed on is this
		// runner's count, or a newly found highest count. One runner finishing twice gives 1, then
		// 2.
		headTrackSegmentIndex = nextTrackSegmentIndex;

		for(int i=0;i<mRunnerEntityList.Count;i++)
		{
			if(lastTrackSegmentIndex<mRunnerEntityList[i].GetSplineFinishCount())
			{
				lastTrackSegmentIndex = mRunnerEntityList[i].GetSplineFinishCount();
				nextTrackSegmentIndex = lastTrackSegmentIndex;
			}
			
			if(headTrackSegmentIndex>mRunnerEntityList[i].GetSplineFinishCount())
			{
				headTrackSegmentIndex = mRunnerEntityList[i].GetSplineFinishCount();
			}
		}
		
		

		if (onSplineMotionFinishCallback != null)
			onSplineMotionFinishCallback(runnerEntity, nextTrackSegmentIndex);
		//加上面优化代码，可能会有1分钟遮罩的问题

	}

	/* 根据下标获得对应的角色实体 */
	public RunnerEntity GetRunnerEntityByIndex(int index)
	{
		return mRunnerEntityList[index];
	}
}
