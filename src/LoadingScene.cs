/*
 * Two-step scene switcher. GotoScene records the target in static fields, sets IsLoading and
 * additively loads the loading scene, whose root carries this component. Awake picks the fade from
 * LoadingFadeType and sets the logo sprite. Start keeps the object alive across loads and fades
 * in; LoadNextScene then may show a Chartboost ad, passes through LoadingBlankScene, loads the
 * target and fades out. IsLoading stays true from the request until the fade-out finishes, so
 * requests in between are ignored.
 */
using UnityEngine;
using System.Collections;

using Holoville.HOTween;
using Holoville.HOTween.Core;


/// <summary>
/// 加载关卡A | LoadingScene | Loading场景
/// </summary>
public class LoadingScene : MonoBehaviour {
    
    public enum FadeType
    {
        Camera_Fade, //摄像机画面闪光
        Fade_01 //简单的淡入淡出
    }

	public FadeType LoadingFadeType = FadeType.Fade_01;

	public static bool IsLoading = false; //是否正在加载下一个场景

	protected LoadingFade mLoadingFade = null;
	
	/// <summary>
	/// Starts as "FirstScene" and changes to the target only when a transition fully completes.
	/// </summary>
	private static string sCurScene = "FirstScene";

    private static string sNextScene = string.Empty; //下一个目标场景名
	
	/// <summary>
	/// Static because GotoScene sets it before the loading scene's instance exists; used for both
	/// fades.
	/// </summary>
	public static float FadeDuration; //渐隐入隐明画面时间

	/// <summary>
	/// 跳转到目标场景 | 异步
	/// </summary>
	/// <param name="toSceneKey">目标场景Key</param>
	/// <param name="loadingSceneName">loading场景名</param>
	/// <param name="fade_time">渐隐渐显</param>
    public static void GotoScene(string toSceneKey, string loadingSceneName = "LoadingScene", float fade_time = 0.5f)
    {
		if (IsLoading) return; //正在异步加载中
		
		GameObject goProc = GameObject.Find("_LBLibraryUnity_");
		if (goProc != null)
		{
			// Moves this object to the hierarchy root before scenes change.
			goProc.transform.parent = null; //分离出场景物体树
		}
		
		FadeDuration = fade_time;

        sNextScene = toSceneKey;
		
		IsLoading = true;

        Application.LoadLevelAdditive(loadingSceneName); //先加载纯Loading场景
    }

	void Awake()
	{
		if (this.LoadingFadeType == FadeType.Camera_Fade) {
			mLoadingFade = LoadingCameraFade.Create (gameObject);
		} else {
			mLoadingFade = LoadingFade01.Create (gameObject);
		}

		UISprite sp = WJUtils.FindGameObjectByNameInAllChildren (this.gameObject, "logo").GetComponent<UISprite> ();
		sp.spriteName = StringsTemplate.Tem ("LoadingLogo").text;
	}
	
	void Start()
    {
		DontDestroyOnLoad(gameObject);
		
		// Loading starts only after the fade-in completes; with Camera_Fade that takes twice
		// FadeDuration.
		mLoadingFade.FadeIn(FadeDuration, delegate() {
			StartCoroutine(LoadNextScene());
		});
    }

	private IEnumerator LoadNextScene()
    {
		bool isShowChartBoost = false;
		if(this.ShouldDisplayVideoAds())
		{
			// forceCount is true, so unless ads are removed an ad shows whenever
			// ShouldDisplayVideoAds allows, regardless of the counter.
			isShowChartBoost = Common.ChartBoostCheckCounterAndShow(true, false, WJUtils.ChartboostLocation.Default);
		}
		
		yield return Application.LoadLevelAsync("LoadingBlankScene"); //场景中添加GC回收,将之前的场景回收掉

		yield return new WaitForSeconds(0.3f);
	
        yield return Application.LoadLevelAsync(sNextScene); //stacking | 回收还没来得及完成就慢慢的加载资源会导致上一个场景资源以及not used,卡死

		//画面渐闪
		mLoadingFade.FadeOut(FadeDuration, delegate() {
			
            IsLoading = false;

            // Destroyed only after the fade-out, since the fade component lives on this object and
            // must survive the target load.
            DestroyImmediate(gameObject, true); //真的销毁(LoadingScene)

            sCurScene = sNextScene;
        });
	}

	protected bool ShouldDisplayVideoAds()
	{
		// True only when heading to "Main" from a scene other than the three listed. For example,
		// MainPage to Main gives false, and the first transition never qualifies because sCurScene
		// starts as "FirstScene".
		if(sNextScene == "Main" 
		   && sCurScene != "FirstScene"
		   && sCurScene != "TitleVideo"
		   && sCurScene != "MainPage")
		{
			return true;
		}
		return false;
	}
}
