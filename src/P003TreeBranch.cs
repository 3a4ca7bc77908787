/*
 * Makes a branch fall once Fall is called: it turns off its collider and leaves its parent, then
 * each frame spins about the x axis and sinks in world space until below y -0.3, where it is
 * destroyed.
 */
using UnityEngine;

public class P003TreeBranch : MonoBehaviour
{
	private bool FallEnable;
	private float rotateSpeed;
	private float moveSpeed;
    public bool IsLeftTreeBranch;

	private void Start()
	{
    }

	private void Update()
	{
		if (FallEnable) {
			transform.Rotate (Vector3.left * rotateSpeed * Time.deltaTime);
			transform.Translate (Vector3.down * moveSpeed * Time.deltaTime, Space.World);
			if (transform.position.y < -0.3f)
				Destroy (gameObject);
		}
	}

	public void Fall(float moveSpeed = 1, float rotateSpeed = 360)
	{
		gameObject.GetComponent<Collider> ().enabled = false;
		transform.parent = null;
		FallEnable = true;
		this.moveSpeed = moveSpeed;
		this.rotateSpeed = rotateSpeed;
	}
}
