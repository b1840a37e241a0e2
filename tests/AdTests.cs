/*
 * Exercises the ad facade DXAdTool, its Tips overlay and the ad buttons by driving them and
 * reading ADPlugin.shown, which records one entry per plugin call and is expected empty when each
 * test begins. Every test starts from the booted scene that the constructor activates. Several
 * tests set Time.timeScale to 0 to prove that timers run on real time rather than game time.
 * Callbacks are counted with local counters, so each assertion pins down whether success or
 * failure ran.
 */
using UnityEngine;
using Xunit;

public class AdTests : SceneTest
{
    public AdTests()
    {
        // Activating the boot scene makes DXAdTool.Instance and Tips.Instance available to every
        // test below.
        Scenes.Boot().SetActive(true);
    }

    [Fact]
    public void TipGrowsHoldsInRealTimeShrinksAndRestarts()
    {
        Tips tips = Tips.Instance;
        DXAdTool.Instance.ShowTips("Hello");
        Assert.Equal("Hello", tips.text1.text);
        Assert.Equal("Hello", tips.text2.text);
        // Eleven steps are enough for the grow animation to reach full scale, checked to three
        // decimals.
        Host.Step(11);
        Assert.Equal(1, tips.tips.transform.localScale.x, 3);
        Time.timeScale = 0;
        // With game time frozen the tip still counts down: it is visible after 151 steps in total
        // and gone by 191, so its lifetime falls between the two.
        Host.Step(140);
        Assert.True(tips.tips.activeSelf);
        Host.Step(40);
        Assert.False(tips.tips.activeSelf);

        DXAdTool.Instance.ShowTips("Again");
        Host.Step(100);
        // Calling again 100 steps into the second tip restarts it. The tip is still shown at full
        // scale 200 steps after the first call, well past the 191-step limit it would otherwise
        // have hit.
        DXAdTool.Instance.ShowTips("Again");
        Host.Step(100);
        Assert.True(tips.tips.activeSelf);
        Assert.Equal(1, tips.tips.transform.localScale.x, 3);
    }

    [Fact]
    public void InterstitialShowsAtOnceOrAfterRealTimeDelay()
    {
        DXAdTool.Instance.ShowInsertAD(0);
        Assert.Equal(new[] { "insert" }, ADPlugin.shown);
        Time.timeScale = 0;
        // Time scale is 0 here, so the 0.3 second delay can only elapse on real time: the ad has
        // not shown after 10 steps but has by 30.
        DXAdTool.Instance.ShowInsertAD(0.3f);
        Host.Step(10);
        Assert.Single(ADPlugin.shown);
        Host.Step(20);
        Assert.Equal(new[] { "insert", "insert" }, ADPlugin.shown);
    }

    [Fact]
    public void InterstitialBurstShowsOnceAndSkipFlagSwallowsOneCall()
    {
        DXAdTool.Instance.ShowInsertAD(0.3f);
        Host.Step(10);
        // This call lands 10 steps into the first pending delay and replaces it rather than adding
        // another. Nothing has shown after 25 steps, and by step 85 exactly one interstitial has
        // shown.
        DXAdTool.Instance.ShowInsertAD(0.3f);
        Host.Step(15);
        Assert.Empty(ADPlugin.shown);
        Host.Step(60);
        Assert.Single(ADPlugin.shown);

        DXAdTool.Instance.isNoShowNextInsert = true;
        // The skip flag swallows exactly this call and is cleared by it, so the next call shows
        // again, for two in total.
        DXAdTool.Instance.ShowInsertAD(0);
        Assert.False(DXAdTool.Instance.isNoShowNextInsert);
        DXAdTool.Instance.ShowInsertAD(0);
        Assert.Equal(2, ADPlugin.shown.Count);
    }

    [Fact]
    public void InterstitialOnDisableAndOnEnableOnlyLogWithoutAdTool()
    {
        GameObject panel = new GameObject("Panel");
        // A delayTime of 0 makes the disable hook show the ad at once, inside SetActive(false).
        panel.AddComponent<AutoShowInsertDisable>().delayTime = 0;
        panel.SetActive(false);
        Assert.Equal(new[] { "insert" }, ADPlugin.shown);
        // delayTime2 works the same way for the enable hook, which fires on reactivation.
        panel.AddComponent<AutoShowInsertOnEnable>().delayTime2 = 0;
        panel.SetActive(true);
        Assert.Equal(new[] { "insert", "insert" }, ADPlugin.shown);

        // With no ad tool instance, both hooks still run but reach no plugin, so the count stays
        // at 2.
        DXAdTool.Instance = null;
        panel.SetActive(false);
        panel.SetActive(true);
        Assert.Equal(2, ADPlugin.shown.Count);
    }

    [Fact]
    public void BannerReachesThePlugin()
    {
        DXAdTool.Instance.ShowBannerAd();
        Assert.Equal(new[] { "banner" }, ADPlugin.shown);
    }

    [Fact]
    public void PrivacyPolicyAndMoreGamesReachThePluginOrOnlyLog()
    {
        yszcAndMoreGame buttons = new GameObject("Buttons").AddComponent<yszcAndMoreGame>();
        buttons.onClickYSZC();
        buttons.onClickMore();
        Assert.Equal(new[] { "yszc", "more" }, ADPlugin.shown);
        // The privacy and more-games buttons behave the same way: with a null instance they make
        // no new plugin calls and do not throw.
        DXAdTool.Instance = null;
        buttons.onClickYSZC();
        buttons.onClickMore();
        Assert.Equal(2, ADPlugin.shown.Count);
    }

    [Fact]
    public void RewardedVideoRunsSuccOnlyWhenComplete()
    {
        int succ = 0, fail = 0;
        DXAdTool.Instance.ShowVideo(() => succ++, () => fail++);
        Assert.Equal((1, 0), (succ, fail));
        // Marks the video as not completed, so the failure callback runs instead of success.
        ADPlugin.videoReady = false;
        DXAdTool.Instance.ShowVideo(() => succ++, () => fail++);
        Assert.Equal((1, 1), (succ, fail));
        // With no failure callback given, an incomplete video runs nothing and does not throw;
        // every call is still recorded as "video".
        DXAdTool.Instance.ShowVideo(() => succ++);
        Assert.Equal((1, 1), (succ, fail));
        Assert.Equal(new[] { "video", "video", "video" }, ADPlugin.shown);
    }

    [Fact]
    public void VideoDialogYesPlaysThenClosesAndNoRunsFail()
    {
        Tips tips = Tips.Instance;
        // The video dialog is the second child of Tips. Texts returns its labels in hierarchy
        // order: message, yes, no, title.
        GameObject dialog = tips.transform.GetChild(1).gameObject;
        int succ = 0, fail = 0;
        DXAdTool.Instance.ShowVideoDia("Watch?", () => succ++, () => fail++, "Yes", "No", "Title");
        Assert.True(dialog.activeSelf);
        Assert.Equal(new[] { "Watch?", "Yes", "No", "Title" }, Texts(dialog.transform));
        tips.onClickBtnYes();
        Assert.False(dialog.activeSelf);
        Assert.Equal((1, 0), (succ, fail));
        Assert.Equal(new[] { "video" }, ADPlugin.shown);

        // When called without labels the dialog uses defaults; No closes it and runs only the
        // failure callback.
        DXAdTool.Instance.ShowVideoDia("Again?", () => succ++, () => fail++);
        tips.onClickBtnNo();
        Assert.False(dialog.activeSelf);
        Assert.Equal((1, 1), (succ, fail));
    }

    [Fact]
    public void MessageDialogButtonsCloseAndRunTheirActions()
    {
        Tips tips = Tips.Instance;
        // The message dialog is the third child. Its fourth label, counting inactive ones, belongs
        // to the second button, and that label's parent is the button object.
        GameObject dialog = tips.transform.GetChild(2).gameObject;
        UnityEngine.UI.Text button2 = dialog.transform.GetComponentsInChildren<UnityEngine.UI.Text>(true)[3];
        int first = 0, second = 0;
        DXAdTool.Instance.ShowMessageDia("Name?", "OK", () => first++, "Cancel", () => second++, "Title");
        Assert.Equal(new[] { "Title", "Name?", "OK", "Cancel" }, Texts(dialog.transform));
        Assert.True(button2.transform.parent.gameObject.activeSelf);
        tips.onClickMessBtn_2();
        Assert.False(dialog.activeSelf);
        Assert.Equal((0, 1), (first, second));

        // With no second button given, that button is hidden, so clicking it runs nothing while
        // the first button runs its action.
        DXAdTool.Instance.ShowMessageDia("Done", "OK", () => first++);
        Assert.True(dialog.activeSelf);
        Assert.False(button2.transform.parent.gameObject.activeSelf);
        tips.onClickMessBtn_2();
        tips.onClickMessBtn_1();
        Assert.Equal((1, 1), (first, second));
    }
}
