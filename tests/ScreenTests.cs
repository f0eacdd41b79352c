/*
 * Plays the UI through GameTest's Run steps (wait, press a key, click a hierarchy path) and checks
 * pages, labels, visibility and UIManager's fade image. Pages sit under UIRoot/PageLevel and the
 * message box under UIRoot/MessageLevel, and the constants hold those path prefixes. Some tests
 * write values into LevelManager and send BattlePageView_Event so the battle page redraws from
 * them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The screens as the player reaches them: start, battle, settings, messages and page controls.
/// </summary>
public class ScreenTests : GameTest
{
    private const string Battle = "UIRoot/PageLevel/BattlePageView/";
    private const string Setting = "UIRoot/PageLevel/SettingPageView/";
    private const string Message = "UIRoot/MessageLevel/MessagePageView/";

    /// <summary>
    /// Alpha of the fade image: 1 covers the screen and 0 is clear. Page openings drive it from 1
    /// to 0 within 0.6 seconds.
    /// </summary>
    private static float Fade => Singletone<UIManager>.Instance.EffectImage.color.a;

    [Fact]
    public void StartSetsTheManagersGoingAndFadesInTheFirstStagesBattlePage()
    {
        StartGame();

        Assert.Equal("BattlePageView", CurrentPage.PageName);
        // The GameMain object carries five AudioSources after start.
        Assert.Equal(5, GameMain.Instance.gameObject.components.Count(component => component is AudioSource));
        Assert.Equal(1, Singletone<StageManager>.Instance.CureentStage.StageID);
        Assert.Equal(2, Singletone<CGShowManager>.Instance.cGShows.Count);
        Assert.True(Fade > 0.9f);
        Run("wait 0.6");
        Assert.Equal(0, Fade);
        Assert.Equal("步数", TextAt(Battle + "Step"));
        Assert.Equal(":0", TextAt(Battle + "Step/StepCount"));
        Assert.Equal("1", TextAt(Battle + "LevelName"));
    }

    [Fact]
    public void EscapeOpensTheSettingsWhoseButtonsWorkAndBackSavesAndReturns()
    {
        StartGame();
        // Escape is pressed only after the opening fade has finished.
        Run("wait 0.6", "press Escape");

        Assert.Equal("SettingPageView", CurrentPage.PageName);
        Assert.True(Singletone<OptionManager>.Instance.IsOpting);
        Assert.Equal("中文", TextAt(Setting + "Language/Value"));
        // At language index 0 there is no step to the left, so the left button is hidden.
        Assert.False(Shown(Setting + "Language/LeftBtn"));
        // These clicks step the language and resolution right once each and toggle window mode.
        Run("click " + Setting + "Language/RightBtn", "click " + Setting + "Resolution/RightBtn", "click " + Setting + "WindowBtn");
        Assert.Equal(" English", TextAt(Setting + "Language/Value"));
        Assert.Equal(" Settings", TextAt(Setting + "Title"));
        Assert.True(Shown(Setting + "Language/LeftBtn"));
        // At the last language the right button hides instead.
        Assert.False(Shown(Setting + "Language/RightBtn"));
        Assert.Equal("1600X900", TextAt(Setting + "Resolution/Value"));
        Assert.True(Shown(Setting + "WindowBtn/Check"));
        // The 1600X900 resolution is applied, and window mode leaves full screen.
        Assert.Equal((1600, 900, false), (Screen.width, Screen.height, Screen.fullScreen));

        // Back saves the options and returns, and the battle label now reads in English.
        Run("click " + Setting + "BackBtn");
        Assert.Equal("BattlePageView", CurrentPage.PageName);
        Assert.False(Singletone<OptionManager>.Instance.IsOpting);
        Assert.Equal(" Steps", TextAt(Battle + "Step"));

        // After a restart the saved language, resolution and window mode are loaded again.
        NewScene();
        StartGame();
        Run("press Escape");
        Assert.Equal(" English", TextAt(Setting + "Language/Value"));
        Assert.Equal("1600X900", TextAt(Setting + "Resolution/Value"));
        Assert.False(Screen.fullScreen);
    }

    [Fact]
    public void EscapeIsIgnoredOverAMessageAndOnAPageThatClearsIsAnyPage()
    {
        StartGame();
        Singletone<UIManager>.Instance.OpenMessageBox(MessageBoxType.Single, 10010, 10011);
        // Escape does nothing while a message box is open.
        Run("press Escape");
        Assert.Equal("BattlePageView", CurrentPage.PageName);

        // After the box closes, Escape opens settings. The second Escape, pressed on settings,
        // leaves the back button in place, and clicking it returns to battle.
        Run("click " + Message + "MiddleBtn", "press Escape", "press Escape", "click " + Setting + "BackBtn");
        Assert.Equal("BattlePageView", CurrentPage.PageName);
    }

    [Fact]
    public void BattlePageLightsTheSavedFragmentsTogglesTheGoldPanelAndReplays()
    {
        WriteSave("{\"SaveID\":1,\"GoldList\":[1,3]}");
        StartGame();

        // Both fragment rows, in the gold panel and the right strip, light saved gold IDs at alpha
        // 1 and leave missing ones at 0.
        foreach (string list in new[] { "BG/Fragment", "RightTran/Fragment" })
        {
            Assert.Equal(1, Alpha(Battle + list + "1"));
            Assert.Equal(0, Alpha(Battle + list + "2"));
            Assert.Equal(1, Alpha(Battle + list + "3"));
        }
        Assert.False(Shown(Battle + "BG"));
        Run("click " + Battle + "RightTran/Button");
        Assert.True(Shown(Battle + "BG"));
        Run("click " + Battle + "BG/HideBtn");
        Assert.False(Shown(Battle + "BG"));

        Singletone<LevelManager>.Instance.PlayerStep = 7;
        EventManager.SendEvent(EventTypeName.BattlePageView_Event);
        // The step count only changes once the page event is sent.
        Assert.Equal(":7", TextAt(Battle + "Step/StepCount"));
        // Replay resets the step count to 0.
        Run("click " + Battle + "RePlayBtn");
        Assert.Equal(":0", TextAt(Battle + "Step/StepCount"));
    }

    [Fact]
    public void TheFirstShowPressAfterAReopenShowsTheGoldPanel()
    {
        StartGame();
        // Replay reopens the page with the panel closed, and the test checks that the next show
        // press opens it at once.
        Run("click " + Battle + "RightTran/Button", "click " + Battle + "RePlayBtn");
        Assert.False(Shown(Battle + "BG"));
        Run("click " + Battle + "RightTran/Button");
        Assert.True(Shown(Battle + "BG"));
    }

    [Fact]
    public void StepsOver999KeepTheLastTextAndFragments13And14AreSkipped()
    {
        StartGame();
        // With 13 and 14 in the gold list beside 12, fragment 12 still lights.
        Singletone<LevelManager>.Instance.GoldCount.AddRange(new[] { 13, 14, 12 });
        Singletone<LevelManager>.Instance.PlayerStep = 999;
        EventManager.SendEvent(EventTypeName.BattlePageView_Event);
        Singletone<LevelManager>.Instance.PlayerStep = 1000;
        // 1000 steps leaves the label at the last value shown, ":999".
        EventManager.SendEvent(EventTypeName.BattlePageView_Event);

        Assert.Equal(":999", TextAt(Battle + "Step/StepCount"));
        Assert.Equal(1, Alpha(Battle + "BG/Fragment12"));
    }

    [Fact]
    public void EachMessageBoxButtonClosesTheBoxAndRunsItsCallback()
    {
        StartGame();
        string calls = "";
        Singletone<UIManager>.Instance.OpenMessageBox(MessageBoxType.Single, 10010, 10011, () => calls += "ok");
        Assert.Equal("提示", TextAt(Message + "MegTittle"));
        Assert.False(Shown(Message + "LeftBtn"));
        Run("click " + Message + "MiddleBtn");
        Assert.False(Singletone<UIManager>.Instance.IsMessageing);
        // Closing the box removes its view from the hierarchy.
        Assert.Null(Find("UIRoot/MessageLevel/MessagePageView"));

        Singletone<UIManager>.Instance.OpenMessageBox(MessageBoxType.Double, 10010, 10011, () => calls += " ok", () => calls += " cancel");
        Assert.False(Shown(Message + "MiddleBtn"));
        // In a Double box the right button runs the second callback, and the later left click runs
        // the first, giving "ok cancel ok".
        Run("click " + Message + "RightBtn");
        Singletone<UIManager>.Instance.OpenMessageBox(MessageBoxType.Double, 10010, 10011, () => calls += " ok", () => calls += " cancel");
        Run("click " + Message + "LeftBtn");

        Assert.Equal("ok cancel ok", calls);
        Assert.Null(Find("UIRoot/MessageLevel/MessagePageView"));
    }

    [Fact]
    public void OnlyOneMessageBoxOpensAtATime()
    {
        StartGame();
        bool secondRan = false;
        Singletone<UIManager>.Instance.OpenMessageBox(MessageBoxType.Single, 10010, 10011);
        // The second call is ignored while a box is open, so the Single box stays and the Double
        // box's callback never runs.
        Singletone<UIManager>.Instance.OpenMessageBox(MessageBoxType.Double, 10010, 10011, () => secondRan = true);

        Assert.False(Shown(Message + "LeftBtn"));
        Run("click " + Message + "MiddleBtn");
        Assert.False(secondRan);
        Assert.Null(Find("UIRoot/MessageLevel/MessagePageView"));
    }

    [Fact]
    public void FadingAndInstantControlsOpenPagesThatTheirEventRefreshes()
    {
        StartGame();
        Run("wait 0.6");
        bool opened = false;
        // A page control is bound to a view first. Open then covers the screen and calls back only
        // when the fade has cleared.
        EnterAnimationPageControl fading = new EnterAnimationPageControl();
        fading.InitPageControl(CurrentPage.PageViewBase);
        fading.Open(() => opened = true);
        Assert.Equal(1, Fade);
        Assert.False(opened);
        Run("wait 0.6");
        Assert.Equal(0, Fade);
        Assert.True(opened);

        // The fade is forced to 1 to show that NoAnimationPageControl clears it at once.
        Singletone<UIManager>.Instance.EffectImage.color = new Color(0, 0, 0, 1);
        // With BattlePageView as the third argument, the battle page's elements are hidden.
        Singletone<UIManager>.Instance.OpenPage("SettingPageView", new NoAnimationPageControl(), "BattlePageView");
        Assert.Equal(0, Fade);
        Assert.False(Shown(Battle + "Step"));
        Singletone<UIManager>.Instance.OpenPage("BattlePageView", null);
        // Reopening battle with a null control leaves two pages, settings and battle, so no second
        // battle view is added.
        Assert.Equal(2, Find("UIRoot/PageLevel").transform.children.Count);

        Singletone<LevelManager>.Instance.PlayerStep = 12;
        EventManager.SendEvent(EventTypeName.BattlePageView_Event);
        Assert.Equal(":12", TextAt(Battle + "Step/StepCount"));
    }
}
