/*
 * Checks AchivementManager against SteamUserStats: which achievements a stage pass unlocks, how
 * steps, gold and drag decide the step achievement, and that unlocks do nothing when SteamManager
 * is not initialised. It also checks that clearing resets them. Play clears all achievements, then
 * sets the LevelManager gold, step and drag values that the unlock methods read. The DLC query and
 * UIPolygon's raycast test on a PolygonCollider2D are checked as well.
 */
using System;
using System.IO;
using Steamworks;
using UnityEngine;
using Xunit;

/// <summary>
/// Achievements on the Steam stand-in, the DLC check, and UIPolygon's hit test.
/// </summary>
public class SteamTests : GameTest
{
    private static AchivementManager Achivements => Singletone<AchivementManager>.Instance;

    private static bool Achieved(string name)
    {
        bool achieved;
        SteamUserStats.GetAchievement(name, out achieved);
        return achieved;
    }

    private static void Play(bool gold, int steps, bool drag)
    {
        Achivements.ClaerAchivement();
        Singletone<LevelManager>.Instance.isGetGold = gold;
        Singletone<LevelManager>.Instance.PlayerStep = steps;
        Singletone<LevelManager>.Instance.isDrag = drag;
    }

    [Fact]
    public void PassingAStageUnlocksAndStoresItsAchievementsAndRaisesTheStoredCallback()
    {
        StartGame();
        // Console output is captured during the unlock and restored before the asserts, so the
        // unlock messages can be searched.
        StringWriter console = new StringWriter();
        TextWriter standard = Console.Out;
        Console.SetOut(console);
        // Stage 1 with gold, 20 steps and no drag earns both its pass and its step achievement.
        Play(true, 20, false);
        Achivements.StageUnlockAchivement(Singletone<StageManager>.Instance.CureentStage);
        Console.SetOut(standard);

        Assert.True(Achieved(Achievement.ACH_1) && Achieved(Achievement.ACH_2));
        Assert.Contains("AchievementACH_1unlocked", console.ToString());
        Assert.Contains("AchievementACH_2unlocked", console.ToString());
    }

    [Fact]
    public void TheStepAchievementNeedsStepsWithinTheLimitNoDragAndGoldExceptOnHideStages()
    {
        StartGame();
        Stage stage = new Stage(1);
        // Each case clears first. Over the step limit, no gold, or dragging each withholds ACH_2,
        // while the pass achievement ACH_1 is always given.
        foreach ((bool gold, int steps, bool drag, bool unlocked) in new[] { (true, 19, false, true), (true, 21, false, false), (false, 10, false, false), (true, 10, true, false) })
        {
            Play(gold, steps, drag);
            Achivements.StageUnlockAchivement(stage);
            Assert.True(Achieved(Achievement.ACH_1));
            Assert.Equal(unlocked, Achieved(Achievement.ACH_2));
        }
        // On hide stage 2 no gold is needed: 15 steps earn ACH_4 and 16 do not.
        Stage hide = new Stage(2);
        Play(false, 15, false);
        Achivements.HideStageUnlockAchivement(hide);
        Assert.True(Achieved(Achievement.ACH_3) && Achieved(Achievement.ACH_4));
        Play(false, 16, false);
        Achivements.HideStageUnlockAchivement(hide);
        Assert.False(Achieved(Achievement.ACH_4));
    }

    [Fact]
    public void OfflineUnlocksDoNothingAndClearingResetsAllFifty()
    {
        SteamManager.Initialized = false;
        StartGame();
        Achivements.UnlockAchivement(Achievement.ACH_1);
        Assert.False(Achieved(Achievement.ACH_1));

        // All fifty are set directly, so clearing can be checked on each one.
        for (int i = 1; i <= 50; i++)
        {
            SteamUserStats.SetAchievement("ACH_" + i);
        }
        Achivements.ClaerAchivement();
        for (int i = 1; i <= 50; i++)
        {
            Assert.False(Achieved("ACH_" + i));
        }
    }

    [Fact]
    public void DlcIsNotOwned()
    {
        StartGame();
        Assert.False(Singletone<DLCManager>.Instance.GetIsAvailableDLC());
    }

    [Fact]
    public void UIPolygonTakesHitsOnlyInsideItsPolygon()
    {
        GameObject gameObject = new GameObject("Polygon");
        gameObject.AddComponent<PolygonCollider2D>().points = new[] { new Vector2(0, 0), new Vector2(10, 0), new Vector2(0, 10) };
        UIPolygon polygon = gameObject.AddComponent<UIPolygon>();

        // The triangle has legs of 10 along the axes. (2,2) is inside because 2+2 < 10, (8,8) is
        // outside because 16 > 10, and (-1,2) lies left of the x=0 edge.
        Assert.True(polygon.IsRaycastLocationValid(new Vector2(2, 2), null));
        Assert.False(polygon.IsRaycastLocationValid(new Vector2(8, 8), null));
        Assert.False(polygon.IsRaycastLocationValid(new Vector2(-1, 2), null));
    }
}
