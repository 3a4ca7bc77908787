/*
 * Plays a sprite sheet of rowCount by colCount frames by changing curMaterial's main texture
 * offset and scale every interval seconds while isRun is set. Pause keeps the current frame, and
 * Stop returns it to frame 0.
 */
using UnityEngine;

public class FrameAnimation : MonoBehaviour 
{
	public int rowCount = 1;
	public int colCount = 1;
	public float interval = 0.1f;
	public bool isRun = false;
	public Material curMaterial;

	protected float mPassTime;
	protected int mFrameIndex;


	protected void Awake()
	{
	}
	
	private void Update()
	{
		if (isRun)
		{
			if (mPassTime > interval)
			{
				mPassTime = 0;
				mFrameIndex = (mFrameIndex + 1) % (rowCount * colCount);
				
	            float tilingX = 1.0f / colCount;
	            float tilingY = 1.0f / rowCount;
	            Vector2 tiling = new Vector2(tilingX, tilingY);
	
	            int col = mFrameIndex % colCount;
	            int row = mFrameIndex / colCount;
	            float offsetX = col * tiling.x;
	            // Rows count down from the top of the texture: with 2 rows and 3 columns, frame 4
	            // is column 1, row 1, offset (1/3, 0).
	            float offsetY = 1 - tiling.y - row * tiling.y;
	            Vector2 offset = new Vector2(offsetX, offsetY);
	
				curMaterial.SetTextureOffset("_MainTex", offset);
				curMaterial.SetTextureScale("_MainTex", tiling);
			}
			else
			{
				mPassTime += Time.deltaTime;
			}
		}
	}

	/// <summary>
	/// 开始播放
	/// </summary>
	public void Play()
	{
		isRun = true;
		mPassTime = 0;
	}

	/// <summary>
	/// 停止播放
	/// </summary>
	public void Stop()
	{
		isRun = false;
		mPassTime = 0;
		mFrameIndex = 0;
	}
	
	/// <summary>
	/// 暂停播放
	/// </summary>
	public void Pause()
	{
		isRun = false;
		mPassTime = 0;
	}
	

	

}
