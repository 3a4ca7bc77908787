/*
 * Spawns a coin prefab and flies each of its sprites to a target, starting them 0.1 s apart,
 * moving and scaling each over 0.5 s, then fading it out over 0.3 s. The first arrival credits the
 * whole value and plays the arrival sound; the fade of the last-started sprite calls the callback
 * and destroys the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class FlyCoins : MonoBehaviour {
	public delegate void OnCoinsArrive();
	public OnCoinsArrive onCoinsArrive = null;
	protected int mValue = 0;
	protected bool HasSoundPlayed = false;
	protected bool FirstCoin = true;
	// Use this for initialization
	void Start () 
	{
	
	}

	public static void CreateCoins( Vector3 origin, Vector3 target, int value, Vector3 scale, GameObject parent = null, OnCoinsArrive callBack = null)
	{
		// The ?? operator skips Unity's overloaded null check, so only a true null parent falls
		// back to UI Root.
		GameObject coins = WJUtils.InstantiatePrefab ("Entities/Common/Prefab/FlyCoins", parent ?? GameObject.Find("UI Root"), true);
		FlyCoins fc = coins.AddComponent<FlyCoins> ();
		fc.onCoinsArrive += callBack;
		fc.mValue = value;
		fc.transform.position = origin;
		fc.FlyToTarget (target, scale);
	}

	protected void FlyToTarget(Vector3 target, Vector3 scale)
	{
		GetComponentInChildren<UISprite> (); // the prefab's coin sprites (on a placeholder, one)
		UISprite[] sprites = GetComponentsInChildren<UISprite> ();

		for ( int i = 0; i < sprites.Length; ++i)
		{
			StartCoroutine(SpriteFly(sprites[i].transform, target,  i * 0.1f, i == (sprites.Length - 1), scale));
		}
	}

	protected IEnumerator SpriteFly(Transform spriteTF, Vector3 target, float interval, bool lastCoin, Vector3 scale)
	{
		yield return new WaitForSeconds(interval);

		Tween myTween = spriteTF.DOMove(target, 0.5f, false);
		
		spriteTF.DOScale (scale, 0.5f);
		myTween.SetEase(Ease.InOutSine);
		myTween.OnComplete( () => {
						  
			if(!HasSoundPlayed)
			{
				HasSoundPlayed = true;
				Common.PlaySoundEffect("Common:017");
				
				// Arrivals within 0.2 s of a played sound stay silent, so the staggered coins
				// don't stack the effect.
				Invoke("ResetSoundState", 0.2f);
			}
			
			Hide(spriteTF, lastCoin);
			if(FirstCoin)
			{
				// mValue is the full amount, credited once rather than per sprite.
				Singleton<GameProgressData>.Instance.ChangeCoins(mValue);
				FirstCoin = false;
			}
		});
	}

	protected void Hide(Transform spriteTF, bool lastCoin)
	{
		UISprite coinSprite = spriteTF.GetComponent<UISprite> ();

		Tween myTween = DOTween.To( () => {return coinSprite.color;}, color => coinSprite.color = color, Color.clear, 0.3f);
		myTween.SetEase(Ease.OutSine);

		myTween.OnComplete(() => {
			if(lastCoin)
			{
				if(onCoinsArrive != null)
				{
					onCoinsArrive();
				}
				Destroy(gameObject);
			}
		});
	}
	
	protected void ResetSoundState()
	{
		HasSoundPlayed = false;
	}
}
