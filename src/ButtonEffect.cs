/*
 * Gives a UIButton press feedback: Start registers OnButtonEffect as a click handler, which plays
 * an animation and a sound, each toggled by its flag.
 */
using UnityEngine;

public class ButtonEffect : MonoBehaviour 
{
	public bool NeedSoundEffect = true;
	public bool NeedAnimation = true;
	void Start()
	{
		var button = gameObject.GetComponent<UIButton>();
		if (button != null)
		{
			button.onClick.Add(new EventDelegate(this, "OnButtonEffect"));
		}
	}

	public void OnButtonEffect()
	{
		if (NeedAnimation)
		{
			var anim = gameObject.GetComponent<Animation>();
			if (anim == null)
			{
				// The Animation component and its clip are created only on the first click; later
				// clicks reuse them.
				anim = gameObject.AddComponent<Animation>();
				anim.clip = GameObject.Instantiate(Resources.Load("UI/Base/Animation/Button")) as AnimationClip;
				anim.AddClip(anim.clip, "Button(Clone)");
			}
			anim.Play();
		}
		if (NeedSoundEffect)
		{
			Common.PlaySoundEffect("Common:button");
		}
	}
}
