using UnityEngine;

public class BillBoard : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		OnUpdate();
	}

	protected virtual void OnUpdate()
	{
		// Aims along the camera's forward direction rather than at the camera itself, so every
		// sprite stays parallel to the view.
		var faceTarget = transform.position + Camera.main.transform.forward;
		transform.LookAt(faceTarget);
	}
}
