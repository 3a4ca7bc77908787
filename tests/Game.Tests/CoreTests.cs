// The game's own framework: progress kept in PlayerPrefs, purchases through WJUtils, sounds
// through WJSound2D under Common's rules.
using UnityEngine;
using Xunit;

/// <summary>
/// Some tests start a scene with Start and drive it with Run commands, while others build bare
/// GameObjects and call the framework's methods directly without starting one.
/// </summary>
public class CoreTests : GameTest
{
    [Fact]
    public void ProgressIsKeptAcrossANewInstance()
    {
        GameProgressData data = new GameProgressData();
        // 30 and then -5 should leave 25, which is read back after the reset.
        data.ChangeCoins(30);
        data.ChangeCoins(-5);
        data.ChangeFood("Apple_01", 2);
        data.SetDress("1001", "Hair", "Hair_03");
        data.PurchasedByCoin("Crown_04");
        data.DisenableFirstRunMainScene();
        // This stores Spa's number but checks it against P003's number below, so changing either
        // PageNumber value or how the stored scene is read back breaks this assertion.
        data.SetRaceNeedScene((int)PageNumber.Spa);
        // The reset between the writes and the reads means the second instance can only see what
        // was persisted, not the first instance's fields.
        Engine.Reset();

        GameProgressData again = new GameProgressData();
        Assert.Equal(25, again.GetCoins());
        Assert.Equal(2, again.GetFood("Apple_01"));
        Assert.Equal("Hair_03", again.QueryDress("1001", "Hair"));
        Assert.True(again.IsPurchasedByCoin("Crown_04"));
        Assert.False(again.IsPurchasedByCoin("Crown_05"));
        Assert.False(again.IsFirstRunMainScene());
        // Only the main-scene flag was turned off, so the mini-game first-run flag must still be
        // true.
        Assert.True(again.IsFirstRunMiniGame());
        Assert.Equal((int)PageNumber.P003, again.GetRaceNeedScene());
    }

    [Fact]
    public void APurchaseStaysUnpaid()
    {
        Start();
        int answer = 0;
        // Tag 7 goes in with the request, so answer turns to 7 only if the callback reports this
        // purchase as done.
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
        // -1 is the refusal value, and the first play of a template key must not return it.
        Assert.NotEqual(-1, Common.PlaySoundEffect("P005:001"));
        Assert.True(Common.IsPlaySoundEffect("P005:001"));
        // P005:002 names P005:001 as its mutex: it is refused while that one plays.
        Assert.Equal(-1, Common.PlaySoundEffect("P005:002"));
        // Two seconds is taken as long enough for P005:001 to end, which lifts the mutex block on
        // P005:002.
        Run("wait 2");
        Assert.False(Common.IsPlaySoundEffect("P005:001"));
        Assert.NotEqual(-1, Common.PlaySoundEffect("P005:002"));
        // An unknown key is refused with the same -1.
        Assert.Equal(-1, Common.PlaySoundEffect("NoSuchKey"));
    }

    [Fact]
    public void ADialogHiddenThenShownAgainEndsAtItsSize()
    {
        GameObject dialog = new GameObject("Dialog");
        // The hide runs to its end first, so the show starts from the hidden scale and still has
        // to bring the scale back to exactly one.
        WJAction.ActionHideDialog(dialog, WJAction.DialogAnimationType.Scale);
        Run("wait 1");
        WJAction.ActionShowDialog(dialog, WJAction.DialogAnimationType.Scale);
        Run("wait 1");
        Assert.Equal(Vector3.one, dialog.transform.localScale);
    }

    [Fact]
    public void AnAutoInactiveObjectReenabledWaitsItsWholeDelayAgain()
    {
        GameObject tip = new GameObject("Tip");
        tip.AddComponent<WJAutoInactive>();
        Run("wait 1");
        // Worked through: the object is still active 1 s after this re-enable and inactive 2 s
        // after it, so the delay is counted again from here and lies over 1 s and up to 2 s.
        tip.SetActive(false);
        tip.SetActive(true);
        Run("wait 1");
        Assert.True(tip.activeSelf);
        Run("wait 1");
        Assert.False(tip.activeSelf);
    }

    // A played state or clip reports its completion once, not again on every later frame.
    [Fact]
    public void AnAnimationReportsItsCompletionOnce()
    {
        GameObject horse = new GameObject("Horse");
        horse.AddComponent<Animator>();
        AnimatorEntity animator = horse.AddComponent<AnimatorEntity>();
        Entity entity = horse.AddComponent<Animation>().gameObject.AddComponent<Entity>();
        int states = 0, clips = 0;
        animator.OnAnimationCompleted += () => states++;
        entity.OnAnimationCompleted += () => clips++;
        animator.PlayAnimation("aniHappy");
        entity.PlayAnimation("aniHappy", 0.1f);
        // Both are played once and then given 3 s of frames, so a count above 1 means the
        // completion event fired again on a later frame.
        Run("wait 3");
        Assert.Equal(1, states);
        Assert.Equal(1, clips);
    }

    [Fact]
    public void APlayedAnimationEffectLeavesAStoppedOneHidden()
    {
        // The prefab gets a ParticleSystem so that each copy the receiver plays can be found by
        // GetComponentsInChildren below.
        Resources.Load<GameObject>("Particles/AnimationEffects/Spark").AddComponent<ParticleSystem>();
        AniEventReceiver receiver = new GameObject("Rider").AddComponent<AniEventReceiver>();
        receiver.AER_PlayEffect("Spark");
        receiver.AER_StopEffect();
        receiver.AER_PlayEffect("Spark");
        ParticleSystem[] effects = receiver.GetComponentsInChildren<ParticleSystem>();
        // effects[0] is taken to be the first effect, which was stopped and keeps alpha 0, and
        // effects[1] the one played after it, which is at full alpha.
        Assert.Equal(0f, effects[0].startColor.a);
        Assert.Equal(1f, effects[1].startColor.a);
    }
}
