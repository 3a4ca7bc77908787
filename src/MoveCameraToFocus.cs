/*
 * Moves this object to nearlyDistance from a focus, along the line from its current position,
 * while turning it toward the focus, both over 3 s. Setting isRun triggers one move to target on
 * the next Update; SavedPos keeps the Awake position for debug lines.
 */
using UnityEngine;
using DG.Tweening;

public class MoveCameraToFocus : MonoBehaviour {
	public Transform target = null;
	public bool isRun = false;//是否运行

	protected Vector3 SavedPos;//保存位置

	public float nearlyDistance = 5f; //靠近目标的距离

	// Use this for initialization
	void Awake () {
		SavedPos = transform.position;
	}

	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (isRun) {
			MoveToFocus();
			isRun = false;
		}
		
		//红线是相机初始位置与焦点的连线，绿线是指向焦点的单位方向
		if (target != null) {
			Debug.DrawLine(SavedPos,target.transform.position,Color.red);
			Debug.DrawRay(SavedPos,(target.transform.position-SavedPos).normalized,Color.green);
		}
	}

	public void MoveToFocus(Transform _focus)
	{
		if (_focus != null)
		{
			Vector3 p = Vector3.zero;
			Vector3 dV3 = transform.position - _focus.position;
			Vector3 normalV3 = dV3.normalized;
			// Example: at (0, 0, 20) with the focus at the origin and nearlyDistance 5, p is (0,
			// 0, 5).
			p = normalV3 * nearlyDistance + _focus.position;
			transform.DOMove(p, 3f);
			
			Quaternion rotation =Quaternion.LookRotation(_focus.position - transform.position);
			transform.DOLocalRotateQuaternion(rotation, 3f);
		}
	}

	public void MoveToFocus()
	{
		MoveToFocus (target);
	}
}
