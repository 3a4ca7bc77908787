/*
 * Wraps a prefab holding a UIButton: Create instantiates it, attaches this component and stores
 * the callback, while Awake routes the button's clicks to that callback through ClickButton.
 */
using UnityEngine;

public class ButtonElement : KeepSideWidget
{
	public ED_Void OnClick;
	protected UIButton mButton;

	public static ButtonElement Create(string prefabName, GameObject parent, ED_Void onclick)
	{
		var button = WJUtils.InstantiatePrefab(prefabName, parent, true).AddComponent<ButtonElement>();
		button.OnClick = onclick;
		return button;
	}

	public static ButtonElement Create(string prefabName, UIAnchor.Side side, ED_Void onclick)
	{
		var button = WJUtils.InstantiatePrefab(prefabName).AddComponent<ButtonElement>();
		button.OnClick = onclick;
		button.PlaceToSide(side, false);
		return button;
	}

	public bool CanTouch
	{
		get
		{
			return mButton.isEnabled;
		}
		set
		{
			mButton.isEnabled = value;
		}
	}

	void Awake()
	{
		// A UIButton must exist on this object or a child, or mButton stays null and both this
		// line and CanTouch throw.
		mButton = gameObject.GetComponentInChildren<UIButton>();
		mButton.onClick.Add(new EventDelegate(this, "ClickButton"));
	}

	protected void ClickButton()
	{
		// Clicks arriving before a callback is set are ignored.
		if (OnClick != null)
		{
			OnClick();
		}
	}
}
