/*
 * Boot scene script. On start it initialises the WJUtils layer, turns off the coin ads and coin
 * store flags, and removes any FPS counter object. It then plays the title sound, tweens two icon
 * objects into view and, after SPLASH_WAIT_TIME seconds, loads either the title video or the main
 * page. mEnterBackgroundTime is shared between the background and foreground callbacks, so the
 * store, rating and Chartboost checks rerun only after a long enough absence. More-game panel
 * events are mapped to popup and close sound keys.
 */
using UnityEngine;
using System;
using Holoville.HOTween;

public class ApplicationScene : WJApplication
{
	private const string MainPage_SCENE_NAME = "MainPage";
	private const string TitleVideo_SCENE_NAME = "TitleVideo";
    private const float SPLASH_WAIT_TIME = 3f;

	/// <summary>
	/// Set when the object is created, so a foreground event with no earlier background event
	/// measures its absence from that moment.
	/// </summary>
	protected DateTime mEnterBackgroundTime = DateTime.Now;

	public override void OnApplicationStart()
    {
		WJUtils.Start("com.torvilor.princessroyalhorse", "YOUR_APP_KEY");
		GameUtils.SetCoinsAdsRemoved(true);
		GameUtils.SetCoinsStoreRemoved(true);
		
		GameObject fpsGo = GameObject.Find("FPS Counter");
		if (fpsGo)
		{
			GameObject.DestroyImmediate(fpsGo);
		}
		
		// Set before the first effect is played below.
		WJSound2D.audioClipPathPrefix = "Audio/";
		
		// 播放开始声音
		WJSound2D.PlayEffect("titlesound", false, 1f, 0f);
		
		// libii图标动画
		ShowLibiigame("Libiigame", 1f);
		// The two icons tween their local scale to Y = 1 and Y = -1, so the second ends mirrored
		// vertically. Each tween waits 0.6 s and runs 0.6 s, finishing well inside the 3 s splash.
		ShowLibiigame("Libiigame_1", -1f);

		Invoke("LoadFirstScene", SPLASH_WAIT_TIME);
		
		Debug.Log("Norteto");
		Debug.Log(string.Format("ScreenW:{0}  Screen.H{1}", Screen.width, Screen.height));
	}

	public override void OnApplicationWillEnterForeground()
	{
		// Only an absence of more than 90 seconds refreshes more-game data, reruns the rating
		// check and requests a home-screen Chartboost. For example, 60 s in the background skips
		// all three.
		if ((DateTime.Now - mEnterBackgroundTime).TotalSeconds > 90)
		{
			WJUtils.UpdateMoreGameData(Common.THIS_APP_ID);
			WJUtils.CheckRatingOnStartup(Common.RATE_TITLE
			                             , Common.RATE_MESSAGE
			                             , Common.RATE_URL
			                             , Common.RATE_NEW_VERSION_RATE_AGAIN);
			Common.ShowChartBoost(false, WJUtils.ChartboostLocation.HomeScreen);
		}

		Debug.Log("OnApplicationWillEnterForeground Done!");
	}
	
	public override void OnApplicationDidEnterBackground()
	{
		mEnterBackgroundTime = DateTime.Now;
		Debug.Log("OnApplicationDidEnterBackground Done!");
	}
	
	public override void OnMoreGameEvent (WJApplication.MoreGameEvent e)
	{
		switch (e)
		{
		case WJApplication.MoreGameEvent.Show:
		case WJApplication.MoreGameEvent.Selected:
			Common.PlaySoundEffectOneShot("Common:popup");
			break;
		case WJApplication.MoreGameEvent.Close:
			Common.PlaySoundEffectOneShot("Common:close");
			break;
		}
	}

	void ShowLibiigame(string icon, float scaleY)
	{
		GameObject go = GameObject.Find(icon);
		// The named object must exist and be active in the scene, or go.transform throws.
		HOTween.To(go.transform, 0.6f, "localScale", new Vector3(1f, scaleY, 1f), false, EaseType.EaseOutBack, 0.6f);
	}
	
	void LoadFirstScene()
	{

		Init();

		// Init runs first, so the version, more-game and rating calls start before the scene
		// switch. A first run goes to the title video; later runs go straight to the main page.
		if (Singleton<GameProgressData>.Instance.IsFirstRunMainScene())
		{
			Application.LoadLevel(TitleVideo_SCENE_NAME);
		}
		else
		{
			Application.LoadLevel(MainPage_SCENE_NAME);
		}
	}

	void Init()
	{
		WJUtils.CallAction_Void(14, string.Empty);//调application.version
		WJUtils.UpdateMoreGameData(Common.THIS_APP_ID);
		WJUtils.CheckRatingOnStartup(Common.RATE_TITLE
		                             , Common.RATE_MESSAGE
		                             , Common.RATE_URL
		                             , Common.RATE_NEW_VERSION_RATE_AGAIN);
	}
}
