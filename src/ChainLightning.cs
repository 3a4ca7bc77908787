/*
 * Draws a jagged bolt on the attached LineRenderer from start to target, raised by yOffset. It
 * rebuilds the shape by recursive midpoint displacement each time more than interval seconds have
 * passed, and ExecuteInEditMode lets it run in the editor too.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
[RequireComponent(typeof(LineRenderer))]
public class ChainLightning : MonoBehaviour 
{
	public float yOffset;

	public float detail = 1;
	public float displacement = 15;
	public Transform target;
	public Transform start;
	public float interval = 0.1f;

	protected LineRenderer mLineRender;
	protected List<Vector3> mLinePosList;
	protected float mPassTime;

	protected void Awake()
	{
		mLineRender = GetComponent<LineRenderer>();
		mLinePosList = new List<Vector3>();
	}
	
	void Update () 
	{
		if (mPassTime > interval)
		{
			mPassTime = 0;

			mLinePosList.Clear();
			// A null start or target leaves that end at the world origin, without yOffset.
			Vector3 startPos = Vector3.zero;
			Vector3 destPos = Vector3.zero;
			
			if (target != null)
			{
				destPos = target.position + Vector3.up * yOffset;
			}
			if (start != null)
			{
				startPos = start.position + Vector3.up * yOffset;
			}

			CollectLinPos(startPos, destPos, displacement);
			// Each leaf adds only its own start point, so the final end has to be appended here.
			mLinePosList.Add(destPos);
			
			mLineRender.SetVertexCount(mLinePosList.Count);
			for (int i = 0, count = mLinePosList.Count; i < count; i++)
			{
				mLineRender.SetPosition(i, mLinePosList[i]);
			}
		}
		else
		{
			mPassTime += Time.deltaTime;
		}

	}

	private void CollectLinPos(Vector3 startPos, Vector3 destPos, float displace)
	{
		// With displacement 15 and detail 1 the sizes run 15, 7.5, 3.75 and 1.875, then 0.9375
		// stops, giving 16 points plus the end, 17 vertices.
		if (displace < detail)
		{
			mLinePosList.Add(startPos);
		}
		else
		{
			float midX = (startPos.x + destPos.x) * 0.5f;
			float midY = (startPos.y + destPos.y) * 0.5f;
			float midZ = (startPos.z + destPos.z) * 0.5f;

			// Each axis moves by up to half of displace either way.
			midX += (float)(Random.value - 0.5)* displace;
			midY += (float)(Random.value - 0.5)* displace;
			midZ += (float)(Random.value - 0.5)* displace;

			Vector3 midPos = new Vector3(midX, midY, midZ);
			CollectLinPos(startPos, midPos, displace*0.5f);
			CollectLinPos(midPos, destPos, displace*0.5f);
		}
	}

}
