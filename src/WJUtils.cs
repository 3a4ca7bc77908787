// The game framework's static helpers: object lookup and prefab creation on the engine, and the
// calls into the device's platform services (purchases, ads, reward videos, rating, share,
// analytics, native actions), which are handed on to the stand-ins in stubs/Services. What the
// game itself sets (bought items, ads removed, videos that unlocked a key) is kept in PlayerPrefs.
using System.Collections.Generic;
using UnityEngine;

public static class WJUtils
{
    public enum ChartboostLocation
    {
        Default,
        HomeScreen,
        LevelComplete,
    }

    // Raised when a reward video closes: (its key, 1 when the reward was earned, else 0).
    public static event System.Action<string, int> OnGetFreeRewardVideoClose;
    // Called once when a gift code is accepted.
    public static System.Action OnHuaWeiGiftCodeSuccessed;

    private static Texture2D sLastScreenshot;

    #region Objects

    // A direct child by name (or path); under a placeholder a missing name is created.
    public static GameObject FindGameObjectByName(GameObject go, string name)
    {
        Transform t = go.transform.Find(name);
        return t != null ? t.gameObject : null;
    }

    // Depth-first search of all descendants; under a placeholder a missing name is created as a
    // placeholder child.
    public static GameObject FindGameObjectByNameInAllChildren(GameObject go, string name)
    {
        GameObject found = FindInChildren(go.transform, name);
        if (found == null && Engine.IsPlaceholder(go))
        {
            found = Engine.CreatePlaceholder(name, go.transform);
        }
        return found;
    }

    private static GameObject FindInChildren(Transform parent, string name)
    {
        foreach (Transform child in parent)
        {
            if (child.name == name)
            {
                return child.gameObject;
            }
            GameObject found = FindInChildren(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    public static T FindComponent<T>(GameObject go, string name) where T : Component
    {
        GameObject found = FindGameObjectByNameInAllChildren(go, name);
        return found != null ? found.GetComponent<T>() : null;
    }

    // Loads the prefab at a Resources path, makes a copy named like the prefab and puts it under
    // parent: keepLocalTransform keeps the prefab's local position, rotation and scale under the
    // parent, otherwise its world placement stays.
    public static GameObject InstantiatePrefab(string path, GameObject parent = null, bool keepLocalTransform = true)
    {
        GameObject prefab = Resources.Load(path) as GameObject;
        if (prefab == null)
        {
            Debug.LogError("prefab not found: " + path);
            return null;
        }
        GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
        go.name = prefab.name;
        if (parent != null)
        {
            Attach(go, parent, keepLocalTransform);
        }
        return go;
    }

    public static GameObject AddChild(GameObject parent, GameObject child)
    {
        Attach(child, parent, true);
        return child;
    }

    private static void Attach(GameObject go, GameObject parent, bool keepLocalTransform)
    {
        Transform t = go.transform;
        Vector3 pos = t.localPosition;
        Quaternion rot = t.localRotation;
        Vector3 scale = t.localScale;
        t.parent = parent.transform;
        if (keepLocalTransform)
        {
            t.localPosition = pos;
            t.localRotation = rot;
            t.localScale = scale;
        }
    }

    // Binds the skinned mesh of go to the skeleton's bones. The engine stand-in draws no skin and
    // its SkinnedMeshRenderer has no bones to bind, so this finds and returns the skin.
    public static SkinnedMeshRenderer Skin2Skeleton(GameObject go, Transform[] bones)
    {
        return go.GetComponentInChildren<SkinnedMeshRenderer>();
    }

    // 0 .. max-1.
    public static int RandomInt(int max)
    {
        return Random.Range(0, max);
    }

    // "x,y,z" (missing parts are 0).
    public static Vector3 ParsePositionString(string text)
    {
        string[] parts = text.Split(',');
        float[] v = new float[3];
        for (int i = 0; i < parts.Length && i < 3; i++)
        {
            float.TryParse(parts[i].Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v[i]);
        }
        return new Vector3(v[0], v[1], v[2]);
    }

    // Screen pixels to NGUI units: the UI is 1536 units wide (the ads mask's width in Common).
    public static Vector2 Pixel2Ngui(Vector2 pixels)
    {
        return pixels * (1536f / Screen.width);
    }

    #endregion

    #region Screenshots

    // Captures the screen into a texture of the screen's size, kept as the last screenshot (the
    // stand-in has no picture: the texture is blank). The watermark icon, flag and position are
    // what the device's capture would draw in.
    public static Texture2D CaptureScreenWithWaterMark3D(string waterMarkIcon, bool flag, int position)
    {
        ReleaseLastScreenshot();
        sLastScreenshot = new Texture2D(Screen.width, Screen.height);
        return sLastScreenshot;
    }

    public static void ReleaseLastScreenshot()
    {
        if (sLastScreenshot != null)
        {
            UnityEngine.Object.Destroy(sLastScreenshot);
        }
        sLastScreenshot = null;
    }

    // Writes the last screenshot as a PNG file and returns its path ("" when there is none). The
    // flag's meaning is not known from the callers; it is not used.
    public static string SaveLastScreenshot(bool flag)
    {
        if (sLastScreenshot == null)
        {
            return string.Empty;
        }
        string path = Application.persistentDataPath + "/LastScreenshot.png";
        System.IO.File.WriteAllBytes(path, sLastScreenshot.EncodeToPNG());
        return path;
    }

    public static void SaveLastScreenshotToSystemAlbum(string album)
    {
        Services.Platform.Request("album", "save " + SaveLastScreenshot(false) + " to " + album);
    }

    public static void SharePhoto(string path, string text, string facebookAppId)
    {
        Services.Platform.Request("share", "photo " + path + " " + text);
    }

    public static void SendEMail(string mail)
    {
        Services.Platform.Request("email", mail);
    }

    #endregion

    #region Purchases

    public static void InAppPurchase(int tag, string productId, System.Action<int, string> callback)
    {
        Services.Billing.Purchase(tag, productId, callback);
    }

    public static void InAppRestore(int tag, System.Action<int, string> callback)
    {
        Services.Billing.Restore(tag, callback);
    }

    // True when either product (null is skipped) is paid at the store or was set by the game.
    public static bool IsInAppPurchased(string productId, string otherProductId)
    {
        return IsPurchased(productId) || IsPurchased(otherProductId);
    }

    private static bool IsPurchased(string productId)
    {
        return productId != null
            && (Services.Billing.IsPaid(productId) || PlayerPrefs.GetInt("WJUtils.Purchased." + productId, 0) == 1);
    }

    public static void SetInAppPurchased(string productId, bool purchased)
    {
        PlayerPrefs.SetInt("WJUtils.Purchased." + productId, purchased ? 1 : 0);
        PlayerPrefs.Save();
    }

    public static List<object> GetProductInfoList()
    {
        return Services.Billing.Products();
    }

    #endregion

    #region Ads

    // Set by the game, or the NoAds product (or the GetAll one, everything) is paid: the store
    // shows NoAds bought when this is true.
    public static bool IsAdsRemoved()
    {
        return PlayerPrefs.GetInt("WJUtils.AdsRemoved", 0) == 1
            || IsInAppPurchased(StoreTemplate.Tem("NoAds").IapId, StoreTemplate.Tem("GetAll").IapId);
    }

    public static void SetAdsRemoved(bool removed)
    {
        PlayerPrefs.SetInt("WJUtils.AdsRemoved", removed ? 1 : 0);
        PlayerPrefs.Save();
    }

    public static void RemoveAds()
    {
        Services.Ads.RemoveAds();
    }

    public static void ShowAds(string unitId, char size, int x, int y)
    {
        Services.Ads.ShowBanner(unitId, size, x, y);
    }

    public static void HideAds()
    {
        Services.Ads.HideBanner();
    }

    // A banner was asked for and is not hidden.
    public static bool IsAdsVisible()
    {
        return Services.Ads.Requested;
    }

    // A banner is on screen: one asked for loads at once.
    public static bool IsAdsReallyVisible()
    {
        return Services.Ads.Requested;
    }

    // The banner's size in pixels (the screen's width, the network's banner height), zero when
    // none is on screen.
    public static Vector2 GetAdsRealSize(char size)
    {
        return IsAdsReallyVisible() ? new Vector2(Screen.width, Services.Ads.BannerHeight) : Vector2.zero;
    }

    public static void ShowChartboost(ChartboostLocation location)
    {
        Services.Ads.ShowInterstitial(location.ToString());
    }

    #endregion

    #region Reward videos

    public static bool IsGetFreeRewardVideoReady(bool loadIfNotReady)
    {
        return Services.RewardVideo.IsReady();
    }

    // Plays a reward video; when it is watched and unlockOnReward is set, key counts as unlocked.
    // OnGetFreeRewardVideoClose reports the close.
    public static void PlayGetFreeRewardVideo(string key, bool unlockOnReward)
    {
        Services.RewardVideo.Play(key, delegate(string closedKey, int rewarded)
        {
            if (rewarded > 0 && unlockOnReward)
            {
                PlayerPrefs.SetInt("WJUtils.GetFree." + closedKey, 1);
                PlayerPrefs.Save();
            }
            if (OnGetFreeRewardVideoClose != null)
            {
                OnGetFreeRewardVideoClose(closedKey, rewarded);
            }
        });
    }

    public static bool IsGetFreeUnlocked(string key)
    {
        return PlayerPrefs.GetInt("WJUtils.GetFree." + key, 0) == 1;
    }

    #endregion

    #region Platform

    public static void Start(string packageName, string appKey)
    {
        Services.Platform.Request("platform", "start " + packageName);
    }

    public static void CallAction_Void(int action, string arg)
    {
        Services.Platform.Request("native", "action " + action + " " + arg);
    }

    public static string GetThisAppVerName()
    {
        return Services.Platform.VersionName();
    }

    public static void UmengEvent(string eventId)
    {
        Services.Platform.Request("analytics", eventId);
    }

    public static void UmengEvent(string eventId, string value)
    {
        Services.Platform.Request("analytics", eventId + " " + value);
    }

    public static void CheckRatingOnStartup(string title, string message, string url, bool rateNewVersionAgain)
    {
        Services.Platform.Request("rating", "check on startup " + url);
    }

    public static void PromptForRating(string title, string message, string url, bool rateNewVersionAgain)
    {
        Services.Platform.Request("rating", "prompt " + url);
    }

    public static void UpdateMoreGameData(string appId)
    {
        Services.Platform.Request("moregames", "update " + appId);
    }

    public static bool IsMoreGameEnabled()
    {
        return true;
    }

    // The stand-in's dialog opens and closes at once; the application hears both.
    public static void ShowMoreGameDialog(string appId, string url)
    {
        Services.Platform.Request("moregames", "show " + url);
        if (WJApplication.AppInstance != null)
        {
            WJApplication.AppInstance.OnMoreGameEvent(WJApplication.MoreGameEvent.Show);
            WJApplication.AppInstance.OnMoreGameEvent(WJApplication.MoreGameEvent.Close);
        }
    }

    public static void ShowForParentDialog(string appId, string url)
    {
        Services.Platform.Request("parents", "show " + url);
    }

    public static void GameCenterShowLeaderBoard()
    {
        Services.Platform.Request("gamecenter", "show leaderboard");
    }

    public static void OpenURL(string url)
    {
        Services.Platform.Request("url", url);
    }

    public static void OpenHuaWeiGiftCode()
    {
        if (Services.GiftCode.Redeem() && OnHuaWeiGiftCodeSuccessed != null)
        {
            OnHuaWeiGiftCodeSuccessed();
        }
    }

    #endregion
}

// The framework's lookups as extension methods on GameObject.
public static class WJExtensions
{
    public static GameObject FindGameObjectByName(this GameObject go, string name)
    {
        return WJUtils.FindGameObjectByName(go, name);
    }

    public static GameObject FindGameObjectByNameInAllChildren(this GameObject go, string name)
    {
        return WJUtils.FindGameObjectByNameInAllChildren(go, name);
    }
}
