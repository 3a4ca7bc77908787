using UnityEngine;

public class DirtyObject : MonoBehaviour 
{	
	/// <summary>
	/// Starts dirty, so the first Update always triggers one refresh.
	/// </summary>
	protected bool mIsDirty = true;
	public bool IsDirty
	{
		get
		{
			return mIsDirty;
		}
		set
		{
			mIsDirty = value;
		}
	}

	public void Dirty()
	{
		IsDirty = true;
	}

	protected virtual void OnDoRefresh()
	{
		
	}

	// Update is called once per frame
	protected virtual void SuperUpdate () 
	{
		if (mIsDirty)
		{
			OnDoRefresh();
			// Cleared after the refresh, so a Dirty call made during OnDoRefresh is lost.
			mIsDirty = false;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		SuperUpdate();
	}
}
