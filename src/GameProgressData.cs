// The player's saved progress: coins, foods, the dresses each role wears, items bought with
// coins, the daily sign-in, the first-run flags and the race quest. Every value lives in
// PlayerPrefs under a plain key, read on each call and written (and saved) on each change, so it
// lasts between runs and every instance sees the same data. Singleton<GameProgressData>.Instance
// and GameProgressData.Instance are the same object.
using UnityEngine;

public class GameProgressData
{
    public static GameProgressData Instance
    {
        get { return Singleton<GameProgressData>.Instance; }
    }

    public int GetCoins()
    {
        return PlayerPrefs.GetInt("Coins", 0);
    }

    public void ChangeCoins(int delta)
    {
        SetInt("Coins", GetCoins() + delta);
    }

    public int GetFood(string foodKey)
    {
        return PlayerPrefs.GetInt("Food_" + foodKey, 0);
    }

    public void ChangeFood(string foodKey, int delta)
    {
        SetInt("Food_" + foodKey, GetFood(foodKey) + delta);
    }

    /// <summary>
    /// The item a role wears in a slot ("1001", "Hair"); empty when it wears the default.
    /// </summary>
    public string QueryDress(string roleKey, string dressType)
    {
        return PlayerPrefs.GetString("Dress_" + roleKey + "_" + dressType, string.Empty);
    }

    public void SetDress(string roleKey, string dressType, string dressKey)
    {
        SetString("Dress_" + roleKey + "_" + dressType, dressKey);
    }

    public void ClearDress(string roleKey, string dressType)
    {
        SetDress(roleKey, dressType, string.Empty);
    }

    public void PurchasedByCoin(string itemKey)
    {
        SetInt("PurchasedByCoin_" + itemKey, 1);
    }

    public bool IsPurchasedByCoin(string itemKey)
    {
        return PlayerPrefs.GetInt("PurchasedByCoin_" + itemKey, 0) == 1;
    }

    /// <summary>
    /// The last sign-in as "year/month/day_count"; before the first one, a day long past with
    /// count 0, so that today is not signed yet.
    /// </summary>
    public string GetSignInfo()
    {
        return PlayerPrefs.GetString("SignInfo", "2000/1/1_0");
    }

    public void SaveSignInfo(string info)
    {
        SetString("SignInfo", info);
    }

    public bool IsFirstRunMainScene()
    {
        return PlayerPrefs.GetInt("FirstRunMainScene", 1) == 1;
    }

    public void DisenableFirstRunMainScene()
    {
        SetInt("FirstRunMainScene", 0);
    }

    public bool IsFirstRunMiniGame()
    {
        return PlayerPrefs.GetInt("FirstRunMiniGame", 1) == 1;
    }

    public void DisenableFirstRunMiniGame()
    {
        SetInt("FirstRunMiniGame", 0);
    }

    /// <summary>
    /// The race quest: 0 while none is asked, the asked page (an int of PageNumber) until that
    /// mini-game is done, then 1 (the race is open).
    /// </summary>
    public int GetRaceNeedScene()
    {
        return PlayerPrefs.GetInt("RaceNeedScene", 0);
    }

    public void SetRaceNeedScene(int page)
    {
        SetInt("RaceNeedScene", page);
    }

    /// <summary>
    /// The page the race quest asked for last, which the next draw leaves out.
    /// </summary>
    public int g_SaveRaceNeedScene
    {
        get { return PlayerPrefs.GetInt("SaveRaceNeedScene", 0); }
        set { SetInt("SaveRaceNeedScene", value); }
    }

    protected void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }

    protected void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }
}
