/*
 * Static helper hub shared by the scenes. It holds app constants, decides whether each in-app
 * product is owned (by purchase or by a free unlock), places banner ads and shifts NGUI anchors
 * around them, throttles Chartboost, and wraps WJSound2D and AudioSource playback. Sound calls
 * look up a key through SoundTemplate.Dic(), pick a random clip from its colon-separated names and
 * record the last sound id per key in s_soundIds. The stop, pause, resume, find and is-playing
 * helpers then read that map. Ad state lives in s_lastAdPos and s_chartBoostCount, so ShowAds must
 * run before anchor offsets reflect the right side.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Common
{
	#region Constants
	//additional
	public const string URL_TWITTER = "http://twitter.com/libiitech";
	public const string URL_FACEBOOK = "http://www.facebook.com/TorvilorGame";
	public const string URL_FOR_PARENTS = "http://torvilor.com/for_parents.html";
	public const string MESSAGE_RESET = "Reset?|Are you sure you want to reset?";
	public const string MESSAGE_GOHOME = "Are you sure you want to start over? All changes will be lost.";
	
	public const string FACEBOOK_APPID = "YOUR_FACEBOOK_APP_ID";
	public const string FACEBOOK_SHARE = "";
	
	public const string SAVETO_ALBUM_FOLDER = "PrincessRoyalHorse"; //保存相册名字
	
	//---Setting---
	public const string PACKAGE_NAME = "com.torvilor.princessroyalhorse";
	public const string DESCRIPTION_NAME = "Royal Horse Club - Princess Lorna's Pony Friend";
	
	
    //---new public function ---
	public const string THIS_APP_ID = "20170908prh";
	public const string THIS_APP_STORE_URL = "market://details?id=com.torvilor.princessroyalhorse";
	public const string THIS_APP_STORE_URL_LONG = "https://play.google.com/store/apps/details?id=com.torvilor.princessroyalhorse";
    public const string GOOGLE_ADS_ID = "YOUR_ADMOB_BANNER_UNIT_ID";
	public const string GOODLE_ADS_ID_INTERSTITIAL = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	public const string EMAIL_FEEDBACK = "contact@torvilor.com|Feedback about Royal Horse Club - Princess Lorna's Pony Friend!(Android) V";
	public const string EMAIL_SHARE = "|Royal Horse Club - Princess Lorna's Pony Friend!|Look at the best app for you!\n\nIt's the funnest Kids game.\n\nHere is a link to Royal Horse Club - Princess Lorna's Pony Friend in the App Store: https://play.google.com/store/apps/details?id=com.torvilor.princessroyalhorse|";
    public const string RATE_TITLE = "";
    public const string RATE_MESSAGE = "If you like this game please rate it to keep free updates coming. Thanks!";
    public const string RATE_URL = "https://play.google.com/store/apps/details?id=com.torvilor.princessroyalhorse";
    public const bool RATE_NEW_VERSION_RATE_AGAIN = false;
	//moreGame
	public const string URL_MOREGAME_DEF = "market://search?q=libiitech&c=apps";
	#endregion
	#region Ads
	public enum AdsPosition
	{
		Top,
		Bottom
	};
	/// <summary>
	/// Last side passed to ShowAds while ads were enabled; SetUIAnchorOffsetByAds and
	/// ShowAdsLastPos read it. Starts at Bottom.
	/// </summary>
	private static AdsPosition s_lastAdPos = AdsPosition.Bottom;
	
	#endregion
	
	#region iap
	/// <summary>
    /// 获取是否有内购过
	/// </summary>
	/// <returns><c>true</c>, if in app purchased was ised, <c>false</c> otherwise.</returns>
	public static bool IsInAppPurchased()
    {
        // True when the bundle product is owned, or when all five feature checks pass. Those
        // checks also count the bundle and, for Spa and photos, free unlocks, so this can be true
        // with no purchase at all.
        return WJUtils.IsInAppPurchased(StoreTemplate.Tem("GetAll").IapId, null) //buy all
			|| (Common.IsSpaPurchased()
				&& Common.IsTakePhotosPurchased()
				&& Common.IsHorseDressPurchased()
				&& Common.IsHorseFoodPurchased()
				&& Common.IsPrincessDressPurchased());
    }
	public static bool IsSpaPurchased() 
    {
		// A free unlock counts only when video-for-free is enabled and the panel has unlocked this
		// id. The purchase check also accepts the bundle id as its second argument.
		bool bPay = IsEnableVideoGetFree();

		bPay &= GetFreePanel.IsUnlock("P003"); //motherpay

        return WJUtils.IsInAppPurchased(StoreTemplate.Tem("Spa").IapId, StoreTemplate.Tem("GetAll").IapId) || bPay;
    }
	public static bool IsTakePhotosPurchased() 
    {
		bool bPay = IsEnableVideoGetFree();

		bPay &= GetFreePanel.IsUnlock("P005"); //motherpay

        return WJUtils.IsInAppPurchased(StoreTemplate.Tem("TakePhotos").IapId, StoreTemplate.Tem("GetAll").IapId) || bPay;
    }
	/// <summary>
    /// 是否已经购买了服装
	/// </summary>
	/// <returns><c>true</c>, if horse dress purchased was ised, <c>false</c> otherwise.</returns>
	public static bool IsHorseDressPurchased() 
    {
        return WJUtils.IsInAppPurchased(StoreTemplate.Tem("HorseDress").IapId, StoreTemplate.Tem("GetAll").IapId);
    }
	/// <summary>
	/// 是否已经购买了食物
	/// </summary>
	/// <returns><c>true</c>, if horse food purchased was ised, <c>false</c> otherwise.</returns>
	public static bool IsHorseFoodPurchased() 
    {
        return WJUtils.IsInAppPurchased(StoreTemplate.Tem("HorseFood").IapId, StoreTemplate.Tem("GetAll").IapId);
    }
	/// <summary>
	/// 是否已经购买了衣服
	/// </summary>
	/// <returns><c>true</c>, if princess dress purchased was ised, <c>false</c> otherwise.</returns>
	public static bool IsPrincessDressPurchased()
    {
        return WJUtils.IsInAppPurchased(StoreTemplate.Tem("PrincessDress").IapId, StoreTemplate.Tem("GetAll").IapId);
    }
	/// <summary>
	/// Reads the bundle product's description and uses its last character as a switch: a trailing
	/// '0' disables, anything else enables. An empty description becomes "1" (enabled). A product
	/// missing from the list yields "unknown", whose last character 'n' also enables.
	/// </summary>
	public static bool IsEnableVideoGetFree()
	{
		bool bPayed = false;
		string strDes = GetProductDescription(StoreTemplate.Tem("GetAll").IapId);
		strDes = (strDes == string.Empty)?"1":strDes;
		if (strDes[strDes.Length-1] == '0')
		{
			bPayed = false;
		}
		else
		{
			bPayed = true;
		}
		return bPayed;
	}

	#endregion

	#region AD&Chartboost

	public static void ShowAds(AdsPosition adPos)
	{
		// With ads removed nothing is shown and s_lastAdPos keeps its old value.
		if (Common.IsAdsRemoved()) //已经移除广告了就不显示了
		{
			return;
		}
		s_lastAdPos = adPos;
		int x = -2; //水平居中
		// x and y are passed straight to WJUtils.ShowAds as placement codes: Top sends -1, Bottom
		// sends -2, and x is always -2.
		int y = (adPos == AdsPosition.Top) ? (-1) : (-2); //固定高度(24*3), 屏幕固定
		
		WJUtils.ShowAds(GOOGLE_ADS_ID, '5', x, y);
	}
	
	public static AdsPosition GetAdsLastPos()
	{
		return s_lastAdPos;
	}
	public static void ShowAdsLastPos()
	{
		ShowAds(s_lastAdPos);
	}
	/// <summary>
    /// 获取广告的实际大小 px, 可能是0
	/// </summary>
	/// <returns>The ads real size.</returns>
	public static Vector2 GetAdsRealSize()
	{
		// Returns zero when ads are removed, so callers can use the result directly as an offset.
		if (Common.IsAdsRemoved())
		{
			return Vector2.zero;
		}
		return WJUtils.GetAdsRealSize('5');
	}
	/// <summary>
	/// 获取广告的实际大小 NGUI坐标系
	/// </summary>
	/// <returns>The ads real size ngui.</returns>
	public static Vector2 GetAdsRealSizeNgui()
	{
		return WJUtils.Pixel2Ngui(Common.GetAdsRealSize());
	}

	public static bool IsAdsRemoved()
	{
		return WJUtils.IsAdsRemoved();
	}
	public static bool IsAdsReallyVisible()
	{
		return WJUtils.IsAdsReallyVisible();
	}

	//anchorGoPaths 需要偏移的物体相对路径
	public static void SetUIAnchorOffsetByAds(string[] anchorGoPaths)
	{
		// Requires an object named "UI Root". When the banner is visible, an AdsMask child is
		// created once from Resources, anchored to the ad's side and resized. Each listed anchor
		// path is then eased toward an offset equal to the ad's pixel height: positive for a
		// bottom ad (pushing content up) and negative for a top ad.
		bool bVisible = IsAdsReallyVisible();
		GameObject goUiRoot = GameObject.Find("UI Root");
		Transform uiRootTran = goUiRoot.transform;
		GameObject goMask = null;
		Transform maskTr = uiRootTran.Find("AdsMask");
		if(maskTr)
		{
			goMask = maskTr.gameObject;
		}

		float yOffset = 0;
		if (bVisible)
		{
			Common.AdsPosition adsPos = Common.GetAdsLastPos();
			Vector2 adSizeNgui = Common.GetAdsRealSizeNgui();
			if(goMask == null)
			{
				goMask = NGUITools.AddChild(goUiRoot, Resources.Load("UI/Base/Prefabs/AdsMask") as GameObject);
				// Moves the new mask 400 units along -z from where NGUITools placed it.
				goMask.transform.localPosition -= new Vector3(0f, 0f, 400f);
				goMask.name = "AdsMask";
			}

			UIAnchor ua = goMask.GetComponent<UIAnchor>();
			UISprite us = goMask.GetComponent<UISprite>();
			// Height blends 60% of the current height with 40% of the ad height, so repeated calls
			// converge on the ad height. For example, current 100 and ad 50 gives 80, then 70,
			// then 64. Width is fixed at 1536.
			us.SetDimensions(1536 , (int)(us.height * 0.6f + 0.4f* adSizeNgui.y));
			if (adsPos == AdsPosition.Bottom)
			{
				ua.side = UIAnchor.Side.Bottom;
				us.pivot = UIWidget.Pivot.Bottom;
			}
			else
			{
				ua.side = UIAnchor.Side.Top;
				us.pivot = UIWidget.Pivot.Top;
			}
			
			goMask.SetActive(true);
			ua.enabled = true;
			
			Vector2 adSizePixels = Common.GetAdsRealSize();
			// The ad's pixel height becomes the target: a 100 px banner gives -100 for Top and
			// +100 for Bottom.
			yOffset = -adSizePixels.y;
			if (adsPos == AdsPosition.Bottom)
			{
				yOffset = -yOffset;
			}
		}
		else if(goMask != null)
		{
			UISprite us = goMask.GetComponent<UISprite>();
			UIAnchor ua = goMask.GetComponent<UIAnchor>();
			// With no visible ad, the mask shrinks to 60% of its height on each call, approaching
			// zero over repeated calls, and stays active.
			us.SetDimensions(1536 , (int)(us.height * 0.6f));
			ua.enabled = true;
		}
		
		
		foreach (string anchorGoPath in anchorGoPaths)
		{
			// Paths not found under UI Root are skipped; a found object must carry a UIAnchor.
			if (uiRootTran.Find (anchorGoPath) == null)
			{
				continue;
			}
			UIAnchor ua = uiRootTran.Find(anchorGoPath).GetComponent<UIAnchor>();
			if (ua.pixelOffset.y != yOffset)
			{
				// Same 60/40 easing as the mask: offset 0 with target 100 becomes 40, then 64,
				// then 78.4, so it only nears the target over repeated calls. The anchor is
				// enabled again so it is reapplied.
				ua.pixelOffset.y = ua.pixelOffset.y * 0.6f + 0.4f * yOffset;
				ua.enabled = true;
			}
		}
	}
	
	public static void ShowChartBoost(bool forceShow = false, WJUtils.ChartboostLocation location = WJUtils.ChartboostLocation.LevelComplete)
	{
		// forceShow bypasses the ads-removed check.
		if (WJUtils.IsAdsRemoved() && !forceShow)
		{
			return;
		}
		
		WJUtils.ShowChartboost(location);
	}
	
	/// <summary>
	/// Counts calls to ChartBoostAddCounter since the last throttled show; reset to 0 whenever
	/// ChartBoostCheckCounterAndShow shows an ad.
	/// </summary>
	private static int s_chartBoostCount = 0;

	public static void ChartBoostAddCounter()
	{
		s_chartBoostCount++;
	}

	public static bool ChartBoostCheckCounterAndShow(bool forceCount = false, bool forceShow = false, WJUtils.ChartboostLocation location = WJUtils.ChartboostLocation.LevelComplete)
	{
		if (WJUtils.IsAdsRemoved() && !forceShow)
		{
			return false;
		}
		
		// Shows when the counter is exactly 3 or either force flag is set. For example, counter 2
		// with no flags returns false and leaves the counter at 2.
		if (s_chartBoostCount == 3 || forceCount || forceShow)
		{
			WJUtils.ShowChartboost(location);
			s_chartBoostCount = 0;
			return true;
		}
		
		return false;
	}

	#endregion
	
	#region product
	/// <summary>
	/// 获取产品的价格信息, 从本地获取的，不是网络实时获取,一般指美元($)
	/// </summary>
	/// <returns>The product price by iap identifier.</returns>
	/// <param name="productInfoList">Product info list.</param>
	/// <param name="iapId">Iap identifier.</param>
	public static string GetProductPriceByIapId(List<object> productInfoList, string iapId)
	{
		// Linear scan. Each entry must be a Dictionary<string, object> with a string "productID",
		// or the cast throws. Returns "unknown" when no id matches.
		foreach (object entry in productInfoList)
		{
			Dictionary<string, object> s = (Dictionary<string, object>)entry;
			if ((string)s["productID"] == iapId)
			{
				return (string)s["productPrice"];
			}
		}
		return "unknown";
	}
	public static string GetProductPriceByIapId(string iapId)
	{
		return GetProductPriceByIapId(WJUtils.GetProductInfoList(), iapId);
	}
	public static string GetProductDescription(List<object> productInfoList, string iapId)
	{
		foreach (object entry in productInfoList)
		{
			Dictionary<string, object> s = (Dictionary<string, object>)entry;
			if ((string)s["productID"] == iapId)
			{
				// A matching product without a description yields an empty string, distinct from
				// the "unknown" returned when no product matches.
				if (s.ContainsKey("productDescription"))
				{
					return (string)s["productDescription"];
				}
				return string.Empty;
			}
		}
		return "unknown";
	}
	public static string GetProductDescription(string iapId)
	{
		return GetProductDescription(WJUtils.GetProductInfoList(), iapId);
	}

	#endregion
	
	#region Sound
	/// <summary>
	/// Latest WJSound2D id per sound key, written only by non-one-shot plays that got an id. A new
	/// play overwrites the older id for the same key, so stop, pause and find by key reach only the
	/// newest instance.
	/// </summary>
	private static Dictionary<string, int> s_soundIds = new Dictionary<string, int>();
	/// <summary>
	/// Real time of the last accepted play per key, used by PlaySoundEffectByInterval.
	/// </summary>
	protected static Dictionary<string, float> mSoundLastPlayTime = new Dictionary<string, float>();

	/// <summary>
	/// Plaies the sound effect3 d.
	/// 播放声音指定位置的2D声音,播放场景中的	AudioSource
	/// </summary>
	/// <param name="go">Go.</param>
	/// <param name="soundKey">Sound key.</param>
	/// <param name="isloop">If set to <c>true</c> isloop.</param>
	/// <param name="minDis">最少距离.|3</param>
	/// <param name="maxDis">最大距离.|10</param>
	/// <param name="volume">Volume.</param>
	/// <param name="audioSourceIndex">Audio source index.</param>
	public static void PlaySoundEffect3D(GameObject go
	                                     , string soundKey
	                                     , bool isloop
	                                     , float minDis
	                                     , float maxDis
	                                     , float volume
	                                     , float delay
	                                     , int audioSourceIndex = 0)
    {
		AudioSource source;
		AudioSource[] sources = go.GetComponents<AudioSource>();
		// A missing AudioSource at the requested index is added with playOnAwake off. The
		// component is added before the key lookup, so it remains even if the key is unknown.
		if (sources.Length <= audioSourceIndex)
		{
            source = go.AddComponent<AudioSource>();
			source.playOnAwake = false;
        } 
		else 
		{
			source = sources[audioSourceIndex];
        }

		SoundTemplate st;
		if(SoundTemplate.Dic().TryGetValue(soundKey, out st) == false)
		{
			Debug.Log("not found SoundEffect key:" + soundKey);
			return;
		}

		// One clip name is chosen at random from the template's colon-separated list and loaded
		// from Resources.
		string[] names = st.Name.Split(':');
		source.clip = Resources.Load<AudioClip>(names[WJUtils.RandomInt(names.Length)]);
		source.loop = isloop;
		source.volume = volume;
		source.rolloffMode = AudioRolloffMode.Linear;
		source.minDistance = minDis;
		source.maxDistance = maxDis;
		source.PlayDelayed(delay);
	}
	public static void PlaySoundEffect3D(GameObject go
	                                     , string soundKey
	                                     , int audioSourceIndex = 0)
	{
		
		SoundTemplate st;
		if(SoundTemplate.Dic().TryGetValue(soundKey, out st) == false)
		{
			Debug.Log("not found SoundEffect key:" + soundKey);
			return;
		}
		// Uses fixed linear rolloff distances of 3 to 10 and takes loop, volume and delay from the
		// template.
		PlaySoundEffect3D(go, soundKey, st.IsLoop, 3f, 10f, st.Volume, st.Delay, audioSourceIndex);
	}
	/// <summary>
	/// Stops the sound effect3 d.
	/// </summary>
	/// <param name="go">Go.</param>
	/// <param name="audioSourceIndex">Audio source index.</param>
	/// -1 所有
	public static void StopSoundEffect3D(GameObject go, int audioSourceIndex = -1)
	{
		AudioSource[] sources = go.GetComponents<AudioSource>();
		// -1 stops every AudioSource on the object; an index past the end does nothing.
		if (audioSourceIndex == -1)
		{
			foreach (AudioSource source in sources)
			{
				source.Stop();
			}
		}
		else if (audioSourceIndex < sources.Length)
		{
			sources[audioSourceIndex].Stop();
		}
	}

	/// <summary>
	/// Plaies the sound effect.
	/// </summary>
	/// <param name="soundKey">Sound key.</param>
	public static int PlaySoundEffect(string soundKey)
	{
		SoundTemplate st;
		if(SoundTemplate.Dic().TryGetValue(soundKey, out st) == false)
		{
			Debug.LogWarning("not found SoundEffect key:" + soundKey);
			return -1;
		}

		return Common.PlaySoundEffect(soundKey, st.Delay, st.IsLoop, st.Volume, false, st);
	}

	/// <summary>
	/// 有几率触发的声音
	/// </summary>
	/// <returns>The sound effect.</returns>
	/// <param name="soundKey">Sound key.</param>
	/// <param name="probability">Probability.
	/// 0-1 参数为几率。
	/// 如 0.1  是10%几率云播放</param>
	public static int PlaySoundEffect(string soundKey, float probability)
	{
		// Range(0, 100) with ints yields 0..99, so roll runs from 0.00 to 0.99 in 0.01 steps, and
		// the sound plays when roll <= probability. For example, 0.1 passes for 11 of the 100
		// rolls, and 1 always passes.
		float roll = UnityEngine.Random.Range(0, 100) / 100.0f;
		if (roll > probability)
		{
			return -1;
		}
		SoundTemplate st;
		if (SoundTemplate.Dic ().TryGetValue (soundKey, out st) == false) {
			Debug.LogWarning ("not found SoundEffect key:" + soundKey);
			return -1;
		}
		
		return Common.PlaySoundEffect (soundKey, st.Delay, st.IsLoop, st.Volume, false, st);
	}

	/// <summary>
	/// Plaies the sound effect one shot.
	/// </summary>
	/// <param name="soundKey">Sound key.</param>
	public static void PlaySoundEffectOneShot(string soundKey)
	{
		SoundTemplate st;
		if(SoundTemplate.Dic().TryGetValue(soundKey, out st) == false)
		{
			Debug.LogWarning("not found SoundEffect key:" + soundKey);
			return;
		}
		
		Common.PlaySoundEffect(soundKey, st.Delay, st.IsLoop, st.Volume, true, st);
	}

	/// <summary>
	/// Plaies the sound effect.
	/// </summary>
	/// <param name="soundKey">Sound key.</param>
	/// <param name="delay">Delay.</param>
	/// <param name="isLoop">If set to <c>true</c> is loop.</param>
	/// <param name="volume">Volume.</param>
	/// WJSound2D 才用的一套声音控制
	public static int PlaySoundEffect(string soundKey, float delay, bool isLoop, float volume, bool bOneShot = false, SoundTemplate st = null)
	{
		int soundId = -1;
		// A template passed in skips the dictionary lookup; the callers above pass the one they
		// already found.
		if (st == null && SoundTemplate.Dic().TryGetValue(soundKey, out st) == false)
		{
			Debug.LogWarning("not found SoundEffect key:" + soundKey);
			return -1;
		}

		string[] names = st.Name.Split(':');
		if (names.Length == 0)
		{
			Debug.LogWarning("播放声音失败: " + soundKey);
			return -1;
		}
		// Random.Range with ints excludes the upper bound, so every index in names can be picked.
		string realAudioClipName = names[UnityEngine.Random.Range(0, names.Length)];
		if (realAudioClipName == string.Empty)
		{
			Debug.LogWarning("播放声音失败: " + soundKey);
			return -1;
		}
		//------------添加声音的互斥播放控制
		if (st.MutexSoundID != string.Empty)
		{
			string[] mutexSoundIds = st.MutexSoundID.Split(',');
			for (int i = 0; i < mutexSoundIds.Length; i++)
			{
				if(IsPlaySoundEffect(mutexSoundIds[i]))
				{
					Debug.Log("播放声音失败[被互斥掉了!]: " + soundKey);
					return -1;
				}
			}
		}
		//互斥并停止播放的声音
		if (st.MutexAndStopSoundID != string.Empty)
		{
			string[] mutexSoundIds = st.MutexAndStopSoundID.Split(',');
			for (int i = 0; i < mutexSoundIds.Length; i++)
			{
				StopSoundEffect(mutexSoundIds[i]);
			}
		}
		//------------end添加声音的互斥播放控制
		if (bOneShot)
		{
			WJSound2D.PlayEffectOneShot(realAudioClipName, volume);
		}
		else 
		{
			soundId = WJSound2D.PlayEffect(realAudioClipName, isLoop, volume, delay);
			if (soundId != -1)
			{
				//记录soundId
				if (s_soundIds.ContainsKey(soundKey))
				{
					s_soundIds[soundKey] = soundId;
				}
				else
				{
					s_soundIds.Add(soundKey, soundId);
				}
			}
		}
		return soundId;
	}

	/// <summary>
	/// Plaies the sound effect by interval.
	/// </summary>
	/// <param name="soundKey">Sound key.</param>
	/// <param name="interval">Interval.</param>
	public static int PlaySoundEffectByInterval(string soundKey, float interval)
	{
		SoundTemplate st;
		if(SoundTemplate.Dic().TryGetValue(soundKey, out st) == false)
		{
			Debug.Log("not found SoundEffect key:" + soundKey);
			return -1;
		}
		
		return Common.PlaySoundEffectByInterval(soundKey, interval, st.Delay, st.IsLoop, st.Volume);
	}

	/// <summary>
	/// Plaies the sound effect by interval.
	/// </summary>
	/// <param name="soundKey">Sound key.</param>
	/// <param name="interval">Interval.</param>
	/// <param name="delay">Delay.</param>
	/// <param name="isLoop">If set to <c>true</c> is loop.</param>
	/// <param name="volume">Volume.</param>
	/// WJSound2D 才用的一套声音控制
	public static int PlaySoundEffectByInterval(string soundKey, float interval, float delay, bool isLoop, float volume)
	{
		if(mSoundLastPlayTime.ContainsKey(soundKey))
		{
			// Plays only when more than interval seconds of real time have passed since the last
			// accepted play, and only then does the timestamp move. The first call for a key
			// always plays. For example, with interval 2 and the last play at 10.0, a call at 11.5
			// returns -1 and one at 12.1 plays.
			if(mSoundLastPlayTime[soundKey] + interval < Time.realtimeSinceStartup)
			{
				mSoundLastPlayTime[soundKey] = Time.realtimeSinceStartup;
				return Common.PlaySoundEffect(soundKey, delay, isLoop, volume);
			}
		}
		else
		{
			mSoundLastPlayTime.Add(soundKey, Time.realtimeSinceStartup);
			return Common.PlaySoundEffect(soundKey, delay, isLoop, volume);
		}
		return -1;
	}

	public static void StopSoundEffect(string soundKey)
	{
		// Unknown or untracked keys are ignored silently. FindSound, IsPlaySoundEffect,
		// PauseEffect and ResumeEffect use the same lookup.
		if (s_soundIds.ContainsKey(soundKey))
		{
			StopSoundEffect(s_soundIds[soundKey]);
		}
	}
	public static void StopSoundEffect(int soundId)
	{
		WJSound2D.StopEffect(soundId);
	}

	public static WJSound2D.PlayingEffectInfo FindSound(string soundKey)
	{
		WJSound2D.PlayingEffectInfo rlt = null;
		if (s_soundIds.ContainsKey(soundKey))
		{
			rlt = FindSound(s_soundIds[soundKey]);
		}
		return rlt;
	}
	public static WJSound2D.PlayingEffectInfo FindSound(int soundId)
	{
		return WJSound2D.FindEffect(soundId);
	}
	
	public static bool IsPlaySoundEffect(string soundKey)
	{
		bool rlt = false;
		if (s_soundIds.ContainsKey(soundKey))
		{
			rlt = IsPlaySoundEffect(s_soundIds[soundKey]);
		}
		return rlt;
	}
	public static bool IsPlaySoundEffect(int soundId)
	{
		return WJSound2D.IsPlaying(soundId);
	}

	//暂停播放
	public static void PauseEffect(int soundId)
	{
		WJSound2D.PauseEffect(soundId);
	}
	public static void PauseEffect(string soundKey)
	{
		if (s_soundIds.ContainsKey(soundKey))
		{
			PauseEffect(s_soundIds[soundKey]);
		}
	}
	
	public static void ResumeEffect(int soundId)
	{
		WJSound2D.ResumeEffect(soundId);
	}
	public static void ResumeEffect(string soundKey)
	{
		if (s_soundIds.ContainsKey(soundKey))
		{
			ResumeEffect(s_soundIds[soundKey]);
		}
	}
	
	#endregion

	#region 粒子

	//单独的粒子
	public static ParticleSystem ShowParticles(string name, GameObject parent, float destroyDelay = -1, bool isSoundEffect = false)
	{
		ParticleSystem ps;
		if (parent != null)
		{
			ps = WJUtils.InstantiatePrefab(name, parent, true).GetComponent<ParticleSystem>();
		}
		else
		{
			ps = WJUtils.InstantiatePrefab(name).GetComponent<ParticleSystem>();
		}
		
		// Only a positive delay schedules destruction; the default -1 leaves the instance alive.
		if (destroyDelay > 0)
		{
			ps.gameObject.AddComponent<WJAutoDestroy>().Delay = destroyDelay;
		}
		
		if (isSoundEffect)
		{
			// The sound key is the text after the last '/' in the prefab path, prefixed with
			// "Particles:". For example, "Fx/Stars" plays "Particles:Stars"; a name without '/' is
			// used whole.
			string soundKey = name.Substring(name.LastIndexOf('/') + 1);
			Common.PlaySoundEffect("Particles:" + soundKey);
		}
		
		return ps;
	}

	#endregion

	//场景相关
	public static void SetSceneTouchEnable(bool enable)
	{
		// Does nothing when no PBase instance exists.
		if (PBase.Instance)
		{
			PBase.Instance.SetSceneTouchEnable(enable);
		}
	}
}
