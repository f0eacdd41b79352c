/*
 * Wraps Steam achievement calls for the game. Init registers three Steam callbacks only when
 * SteamManager.Initialized is true, and of these handlers only the achievement-stored one does any
 * work, logging the result. UnlockAchivement is the single path that sets an achievement and
 * uploads it, and LockGirl, LockLastAni and the two stage methods all go through it. The stage
 * methods take achievement names from the stage's data and read player state from LevelManager, so
 * that state must be final when they are called.
 */
using UnityEngine;
using Steamworks;

/// <summary>
/// 成就管理器。
/// </summary>
public class AchivementManager : Singletone<AchivementManager>
{
    /// <summary>
    /// Kept in fields so each registration stays referenced for as long as this manager lives; each
    /// is null until Init runs with Steam available.
    /// </summary>
    protected Callback<UserStatsReceived_t> m_UserStatsReceived;

    protected Callback<UserStatsStored_t> m_UserStatsStored;

    protected Callback<UserAchievementStored_t> m_UserAchievementStored;

    public void Init()
    {
		// Without Steam the handlers are never registered, so no store result is ever logged.
		if (!SteamManager.Initialized) { return; }

		// cache value
		m_UserStatsReceived = Callback<UserStatsReceived_t>.Create(OnUserStatsReceived);
		m_UserStatsStored = Callback<UserStatsStored_t>.Create(OnUserStatsStored);
		m_UserAchievementStored = Callback<UserAchievementStored_t>.Create(OnAchievementStored);

    }

    private void OnUserStatsReceived(UserStatsReceived_t pCallback)
    {
        if (!SteamManager.Initialized)
            return;
    }

    private void OnUserStatsStored(UserStatsStored_t pCallback)
    {
    }

    private void OnAchievementStored(UserAchievementStored_t pCallback)
    {
        // A maximum progress of zero means the achievement was fully unlocked; any other value is
        // a progress report, e.g. current 3 and maximum 10 logs "(3,10)".
        if ((0) == pCallback.m_nMaxProgress)
        {
            Debug.Log("Achievement" + pCallback.m_rgchAchievementName + "unlocked");
        }
        else
        {
            Debug.Log("Achievement '" + pCallback.m_rgchAchievementName + "' progress callback, (" + pCallback.m_nCurProgress + "," + pCallback.m_nMaxProgress + ")");
        }
    }

    /// <summary>
    /// 解锁成就代码。
    /// </summary>
    /// <param name="AchvieName"></param>
    public void UnlockAchivement(string AchvieName)
    {
        // Skipped entirely without Steam, so an unlock requested while Steam is absent is not kept
        // for later here.
        if (!SteamManager.Initialized) { return; }

        Log.D("AchvieName:"+ AchvieName);
        // SetAchievement only changes the local state; StoreStats then uploads it, after which the
        // stored callbacks registered in Init can fire.
        SteamUserStats.SetAchievement(AchvieName);
        SteamUserStats.StoreStats();
    }

    /// <param name="achiveID"></param>
    public void LockGirl(string achiveID)
    {
        // Forwards the id unchanged to UnlockAchivement, so the Steam check and upload happen
        // there.
        UnlockAchivement(achiveID);
    }

    /// <summary>
    /// 解锁最后动画。
    /// </summary>
    /// <param name="achiveID"></param>
    public void LockLastAni(string achiveID)
    {
        UnlockAchivement(achiveID);
    }

    public void LockGirlCount(int Count)
    {
    }

    /// <summary>
    /// Clears each of the fifty ids one call at a time, without checking SteamManager.Initialized
    /// and without calling StoreStats afterwards.
    /// </summary>
    public void ClaerAchivement()
    {
        SteamUserStats.ClearAchievement(Achievement.ACH_1);
        SteamUserStats.ClearAchievement(Achievement.ACH_2);
        SteamUserStats.ClearAchievement(Achievement.ACH_3);
        SteamUserStats.ClearAchievement(Achievement.ACH_4);
        SteamUserStats.ClearAchievement(Achievement.ACH_5);
        SteamUserStats.ClearAchievement(Achievement.ACH_6);
        SteamUserStats.ClearAchievement(Achievement.ACH_7);
        SteamUserStats.ClearAchievement(Achievement.ACH_8);
        SteamUserStats.ClearAchievement(Achievement.ACH_9);
        SteamUserStats.ClearAchievement(Achievement.ACH_10);

        SteamUserStats.ClearAchievement(Achievement.ACH_11);
        SteamUserStats.ClearAchievement(Achievement.ACH_12);
        SteamUserStats.ClearAchievement(Achievement.ACH_13);
        SteamUserStats.ClearAchievement(Achievement.ACH_14);
        SteamUserStats.ClearAchievement(Achievement.ACH_15);
        SteamUserStats.ClearAchievement(Achievement.ACH_16);
        SteamUserStats.ClearAchievement(Achievement.ACH_17);
        SteamUserStats.ClearAchievement(Achievement.ACH_18);
        SteamUserStats.ClearAchievement(Achievement.ACH_19);
        SteamUserStats.ClearAchievement(Achievement.ACH_20);

        SteamUserStats.ClearAchievement(Achievement.ACH_21);
        SteamUserStats.ClearAchievement(Achievement.ACH_22);
        SteamUserStats.ClearAchievement(Achievement.ACH_23);
        SteamUserStats.ClearAchievement(Achievement.ACH_24);
        SteamUserStats.ClearAchievement(Achievement.ACH_25);
        SteamUserStats.ClearAchievement(Achievement.ACH_26);
        SteamUserStats.ClearAchievement(Achievement.ACH_27);
        SteamUserStats.ClearAchievement(Achievement.ACH_28);
        SteamUserStats.ClearAchievement(Achievement.ACH_29);
        SteamUserStats.ClearAchievement(Achievement.ACH_30);

        SteamUserStats.ClearAchievement(Achievement.ACH_31);
        SteamUserStats.ClearAchievement(Achievement.ACH_32);
        SteamUserStats.ClearAchievement(Achievement.ACH_33);
        SteamUserStats.ClearAchievement(Achievement.ACH_34);
        SteamUserStats.ClearAchievement(Achievement.ACH_35);
        SteamUserStats.ClearAchievement(Achievement.ACH_36);
        SteamUserStats.ClearAchievement(Achievement.ACH_37);
        SteamUserStats.ClearAchievement(Achievement.ACH_38);
        SteamUserStats.ClearAchievement(Achievement.ACH_39);
        SteamUserStats.ClearAchievement(Achievement.ACH_40);

        SteamUserStats.ClearAchievement(Achievement.ACH_41);
        SteamUserStats.ClearAchievement(Achievement.ACH_42);
        SteamUserStats.ClearAchievement(Achievement.ACH_43);
        SteamUserStats.ClearAchievement(Achievement.ACH_44);
        SteamUserStats.ClearAchievement(Achievement.ACH_45);
        SteamUserStats.ClearAchievement(Achievement.ACH_46);
        SteamUserStats.ClearAchievement(Achievement.ACH_47);
        SteamUserStats.ClearAchievement(Achievement.ACH_48);
        SteamUserStats.ClearAchievement(Achievement.ACH_49);
        SteamUserStats.ClearAchievement(Achievement.ACH_50);
    }

    public void StageUnlockAchivement(Stage stage)
    {
        // The pass achievement is unlocked on every call; the step achievement also needs the gold
        // piece taken, no drag, and a step count within the stage limit, e.g. a limit of 20
        // accepts 20 steps but not 21.
        UnlockAchivement(stage.stage_Data.PassAchivementName);
        if (LevelManager.Instance.isGetGold && LevelManager.Instance.PlayerStep <= stage.stage_Data.StageStepCount && !LevelManager.Instance.isDrag)
        {
            UnlockAchivement(stage.stage_Data.StepAchivementName);
        }
    }

    /// <summary>
    /// Same as StageUnlockAchivement except that the gold piece is not required for the step
    /// achievement.
    /// </summary>
    public void HideStageUnlockAchivement(Stage stage)
    {
        UnlockAchivement(stage.stage_Data.PassAchivementName);
        if (LevelManager.Instance.PlayerStep <= stage.stage_Data.StageStepCount && !LevelManager.Instance.isDrag)
        {
            UnlockAchivement(stage.stage_Data.StepAchivementName);
        }
    }
}
