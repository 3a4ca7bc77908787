/*
 * Spins a hint object one degree per frame about its up axis and fades all its child sprites out
 * and back in by 0.01 alpha per frame, about 100 frames each way, while TipsEnable is set; setting
 * TipsEnable also shows or hides the object.
 */
using UnityEngine;


public class P003tips : MonoBehaviour
{
	/// <summary>
	/// 是否启动提示
	/// </summary>
	private  bool mTipsEnable = true;
	public bool TipsEnable
	{
		set
		{
			mTipsEnable = value;
			this.gameObject.SetActive(value);
		}
		
		get
		{
			return mTipsEnable;
		}
	}
	bool isFadingOut = true;
	private float spriteAlpha = 1;
	private float speed = 0.01f;

	private SpriteRenderer[] renderers;
	private Color alphaStep;
	

	void OnEnable()
	{
		alphaStep = new Color (0,0,0,speed);
		// Gathered on each enable, so sprites added while hidden join the fade the next time it is
		// shown.
		renderers = transform.GetComponentsInChildren<SpriteRenderer> ();
	}
	
	
	void Update()
	{
		if (TipsEnable) {
			transform.Rotate(Vector3.up);
			FadeInAndOut ();
		}
	}
	/// <summary>
	/// 每帧调用淡入淡出渐变
	/// </summary>
	void FadeInAndOut()
	{
		if (isFadingOut) 
		{
			spriteAlpha -= speed;
			foreach(SpriteRenderer sp in renderers)
			{
				sp.color	-= alphaStep;
			}

			if(spriteAlpha <= 0)
			{
				isFadingOut = false;
			}
		} 
		else
		{
			spriteAlpha += speed;
			foreach(SpriteRenderer sp in renderers)
			{
				sp.color += alphaStep;
			}
			
			if(spriteAlpha >= 1)
			{
				isFadingOut = true;
			}
		}
	}
	
}
