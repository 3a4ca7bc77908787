/*
 * Keeps a camera behind and above its target after movement each frame. It eases height, heading,
 * distance and aim toward wanted values so turns are softened. Init snaps it into place with no
 * easing.
 */
using UnityEngine;

/** 目标身后的镜头
 * 该脚本可以保证角色在镜头中保持固定屏幕的位置（视口中）
 */
[RequireComponent(typeof(Camera))]
public class SmoothCamera : MonoBehaviour
{
	public GameObject target;
	public float rise = 0;
	
	public float height = 8;
	public float distance = 12;
	public float heightAdvance = 1;
	public float angleAdvance = 1;
	public float distanceAdvance = 3;
	public float lookAtQuaternionAdvance = 1;
	
	protected float mLastRotateY;
	protected float mLastDistance;
	
	void LateUpdate()
	{
		if (!target)
			return;
		
		// Each Lerp factor is a rate times deltaTime. At 0.02s per frame with distanceAdvance 3,
		// each frame closes 6% of the remaining gap.
		mLastDistance = Mathf.Lerp(mLastDistance, distance, Time.deltaTime*distanceAdvance);	// 参数距离平滑，不会突兀
		
		float wantedHeight = target.transform.position.y + height;
		wantedHeight = Mathf.Lerp(transform.position.y, wantedHeight, heightAdvance*Time.deltaTime);
		wantedHeight -= target.transform.position.y;
		
		float wantedRotateY = target.transform.rotation.eulerAngles.y;
		// LerpAngle takes the short way across 0/360, so a heading moving from 350 to 10 degrees
		// turns 20 degrees, not 340.
		wantedRotateY = Mathf.LerpAngle(mLastRotateY, wantedRotateY, angleAdvance*Time.deltaTime);
		mLastRotateY = wantedRotateY;
				
		transform.position = target.transform.position + Vector3.up.normalized * wantedHeight;
		transform.position -= Quaternion.Euler(0, wantedRotateY, 0) * Vector3.forward * mLastDistance;
		
		Quaternion wantedRotation = Quaternion.LookRotation(target.transform.position - transform.position + Vector3.up.normalized * rise);
		transform.rotation = Quaternion.Slerp(transform.rotation, wantedRotation, lookAtQuaternionAdvance * Time.deltaTime);
	}
	
	/* 镜头初始化 */
	public void Init()
	{
		transform.position = target.transform.position + Vector3.up.normalized * height;
		transform.position -= Quaternion.Euler(0, target.transform.rotation.eulerAngles.y, 0) * Vector3.forward * distance;
		transform.rotation = Quaternion.LookRotation(target.transform.position - transform.position + Vector3.up.normalized * rise);
		// Seeding the eased heading and distance lets LateUpdate start from rest. Without Init
		// both start at 0, and the camera eases outward from the target.
		mLastRotateY = target.transform.rotation.eulerAngles.y;
		mLastDistance = distance;
	}
}
