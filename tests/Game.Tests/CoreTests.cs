// The game's own framework: progress kept in PlayerPrefs, purchases through WJUtils, sounds
// through WJSound2D under Common's rules.
using UnityEngine;
using Xunit;

public class CoreTests : GameTest
{
    [Fact]
    public void ProgressIsKeptAcrossANewInstance()
    {
        GameProgressData data = new GameProgressData();
        data.ChangeCoins(30);
        data.ChangeCoins(-5);
        data.ChangeFood("Apple_01", 2);
        data.SetDress("1001", "Hair", "Hair_03");
        data.PurchasedByCoin("Crown_04");
        data.DisenableFirstRunMainScene();
        data.SetRaceNeedScene((int)PageNumber.Spa);
        Engine.Reset();

        GameProgressData again = new GameProgressData();
        Assert.Equal(25, again.GetCoins());
        Assert.Equal(2, again.GetFood("Apple_01"));
        Assert.Equal("Hair_03", again.QueryDress("1001", "Hair"));
        Assert.True(again.IsPurchasedByCoin("Crown_04"));
        Assert.False(again.IsPurchasedByCoin("Crown_05"));
        Assert.False(again.IsFirstRunMainScene());
        Assert.True(again.IsFirstRunMiniGame());
        Assert.Equal((int)PageNumber.P003, again.GetRaceNeedScene());
    }

    [Fact]
    public void APurchaseStaysUnpaid()
    {
        Start();
        int answer = 0;
        WJUtils.InAppPurchase(7, StoreTemplate.Tem("GetAll").IapId, (tag, value) => answer = tag);
        Run("wait 1");
        Assert.NotEqual(7, answer);
        Assert.False(Common.IsInAppPurchased());
        Assert.False(Common.IsSpaPurchased());
    }

    [Fact]
    public void ATemplateSoundPlaysAndItsMutexKeyBlocksAnother()
    {
        Start();
        Assert.NotEqual(-1, Common.PlaySoundEffect("P005:001"));
        Assert.True(Common.IsPlaySoundEffect("P005:001"));
        // P005:002 names P005:001 as its mutex: it is refused while that one plays.
        Assert.Equal(-1, Common.PlaySoundEffect("P005:002"));
        Run("wait 2");
        Assert.False(Common.IsPlaySoundEffect("P005:001"));
        Assert.NotEqual(-1, Common.PlaySoundEffect("P005:002"));
        Assert.Equal(-1, Common.PlaySoundEffect("NoSuchKey"));
    }
}
