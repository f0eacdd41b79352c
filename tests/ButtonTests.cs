/*
 * Tests button scripts on a started game. Each button is built as a scene root and driven with the
 * player's commands through Run. Every key or pointer command handles its event and then runs one
 * frame of 0.02 seconds, and wait runs whole frames, so the timings below are frame counts.
 * Outcomes are read back from the scene: which image children are shown, counters bumped by
 * listeners, and an image's fill.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The buttons under the pointer and the Space key, on a started game.
/// </summary>
public class ButtonTests : GameTest
{
    public ButtonTests()
    {
        StartGame();
    }

    /// <summary>
    /// A button of type T at the scene root, named after its type, with image children.
    /// </summary>
    private static T MakeButton<T>(params string[] children) where T : Component
    {
        GameObject button = new GameObject(typeof(T).Name);
        foreach (string child in children)
        {
            GameObject image = new GameObject(child);
            image.AddComponent<Image>();
            image.transform.SetParent(button.transform);
        }
        // Adding the script to an active root runs its Awake and OnEnable at once, after its image
        // children already exist.
        return button.AddComponent<T>();
    }

    private static PageViewBase ShownPage => CurrentPage.PageViewBase;

    [Fact]
    public void GameButtonsRaiseTheirClickAndSwapTheirImages()
    {
        DSGameButton game = MakeButton<DSGameButton>("SelectImage", "ClickImage");
        int clicks = 0;
        game.AddEvent(() => clicks++);
        Run("enter DSGameButton");
        Assert.True(Shown("DSGameButton/SelectImage"));
        Run("down DSGameButton");
        Assert.True(Shown("DSGameButton/ClickImage"));
        // click runs the down, up and click handlers in one command, before that command's single
        // frame.
        Run("up DSGameButton", "click DSGameButton", "exit DSGameButton");
        Assert.Equal(1, clicks);
        Assert.False(Shown("DSGameButton/SelectImage") || Shown("DSGameButton/ClickImage"));

        StartGameButton start = MakeButton<StartGameButton>("SelectImage", "ClickImage", "StaticImage");
        Run("enter StartGameButton");
        Assert.True(Shown("StartGameButton/SelectImage") && !Shown("StartGameButton/StaticImage"));
        Run("exit StartGameButton");
        Assert.True(!Shown("StartGameButton/SelectImage") && Shown("StartGameButton/StaticImage"));
        Run("down StartGameButton");
        Assert.False(Shown("StartGameButton/StaticImage"));
        start.gameObject.SetActive(false);
        // activeSelf is the object's own flag, so this holds even though the deactivated parent
        // hides the image.
        Assert.True(Find("StartGameButton/StaticImage").activeSelf);
    }

    [Fact]
    public void SpaceReachesOnlyTheShownPagesChargeButtonsAndNoneWhileOptionsAreOpen()
    {
        int shownPresses = 0;
        int otherPresses = 0;
        AddFightDSButton shown = MakeButton<AddFightDSButton>();
        shown.CurrentPVB = ShownPage;
        shown.onClick.AddListener(() => shownPresses++);
        AddFightDSButton other = MakeButton<AddFightDSButton>();
        other.onClick.AddListener(() => otherPresses++);
        // Input.Down is cleared after each frame, so each press counts once.
        Run("press Space", "press Space");
        Assert.Equal((2, 0), (shownPresses, otherPresses));

        Singletone<OptionManager>.Instance.StartOptionProgress();
        Run("press Space");
        Assert.Equal(2, shownPresses);
    }

    [Fact]
    public void FightButtonFiresAfterFourQuickPressesAndDrainsBetweenSlowOnes()
    {
        FightDSButton fight = MakeButton<FightDSButton>("ButtonImage");
        int fired = 0;
        fight.AddEvent(() => fired++, ShownPage);
        Run("press Space", "press Space", "press Space");
        Assert.Equal(0, fired);
        Run("press Space");
        Assert.Equal(1, fired);

        // wait 1 is 50 frames and wait 0.5 is 25, so these presses are far slower than the first
        // four.
        Run("wait 1", "press Space", "wait 0.5", "press Space", "wait 0.5", "press Space", "wait 0.5", "press Space");
        Assert.Equal(1, fired);
        Assert.InRange(Find("FightDSButton/ButtonImage").GetComponent<Image>().fillAmount, 0.2f, 0.3f);
    }

    [Fact]
    public void HoldButtonFiresAfterAHoldOfOverASecondAndNotOnAShortOne()
    {
        LangClickDSButton hold = MakeButton<LangClickDSButton>("ButtonImage");
        int fired = 0;
        hold.AddEvent(() => fired++, ShownPage);
        Run("press Space", "wait 0.5", "release Space", "wait 1");
        Assert.Equal(0, fired);

        // wait 1.1 is 55 frames with no up sent, so the pointer stays down past one second.
        Run("down LangClickDSButton", "wait 1.1");
        Assert.Equal(1, fired);
        Run("wait 1.1");
        Assert.Equal(1, fired);
    }
}
