// The game's own helpers over the framework: reward videos with a callback, the coin store and
// coin ads switches (kept in PlayerPrefs), and an Animator state check.
using UnityEngine;

public static class GameUtils
{
    public static bool IsAdsRemoved()
    {
        return WJUtils.IsAdsRemoved();
    }

    public static bool IsCoinsAdsRemoved()
    {
        return PlayerPrefs.GetInt("GameUtils.CoinsAdsRemoved", 0) == 1;
    }

    public static void SetCoinsAdsRemoved(bool removed)
    {
        PlayerPrefs.SetInt("GameUtils.CoinsAdsRemoved", removed ? 1 : 0);
        PlayerPrefs.Save();
    }

    public static bool IsCoinsStoreRemoved()
    {
        return PlayerPrefs.GetInt("GameUtils.CoinsStoreRemoved", 0) == 1;
    }

    public static void SetCoinsStoreRemoved(bool removed)
    {
        PlayerPrefs.SetInt("GameUtils.CoinsStoreRemoved", removed ? 1 : 0);
        PlayerPrefs.Save();
    }

    public static bool IsGetFreeRewardVideoReady()
    {
        return WJUtils.IsGetFreeRewardVideoReady(true);
    }

    // Plays a reward video for key; onRewarded runs once when that video closes with its reward.
    public static void PlayGetFreeRewardVideo(string key, System.Action onRewarded)
    {
        System.Action<string, int> onClose = null;
        onClose = delegate(string closedKey, int rewarded)
        {
            if (closedKey != key)
            {
                return;
            }
            WJUtils.OnGetFreeRewardVideoClose -= onClose;
            if (rewarded > 0 && onRewarded != null)
            {
                onRewarded();
            }
        };
        WJUtils.OnGetFreeRewardVideoClose += onClose;
        WJUtils.PlayGetFreeRewardVideo(key, true);
    }

    // The state is current on the layer, or is the source or target of its transition.
    public static bool IsPlaying(Animator animator, string state, int layer)
    {
        if (animator.GetCurrentAnimatorStateInfo(layer).IsName(state))
        {
            return true;
        }
        return animator.IsInTransition(layer) && animator.GetNextAnimatorStateInfo(layer).IsName(state);
    }
}
