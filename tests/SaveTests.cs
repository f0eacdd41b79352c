/*
 * Checks that SaveWrite merges the running progress of StageManager, LevelManager and
 * CGShowManager into the single JSON line of SaveData/Save.sav, and that SaveLoad reads it back.
 * WriteSave seeds the file before StartGame so the game starts from that progress. ReadBack
 * rebuilds the scene and calls EnterGameHandleSave again, so its result reflects only what reached
 * the file.
 */
using System.IO;
using LitJson;
using Xunit;

public class SaveTests : GameTest
{
    /// <summary>
    /// Loads the save in a new scene and returns save 1 as read from disk.
    /// </summary>
    private static SaveObject ReadBack()
    {
        NewScene();
        Singletone<SaveLoad>.Instance.EnterGameHandleSave();
        return Singletone<SaveLoad>.Instance.SaveObjectDic[1];
    }

    [Fact]
    public void SaveMergesTheProgressIntoOneJsonLineThatSaveLoadReadsBack()
    {
        WriteSave("{\"SaveID\":1,\"PassStageID\":3,\"GoldList\":[2],\"UnlockCG\":[2]}");
        StartGame();
        // Stage 2 is below the saved 3, so PassStageID keeps 3, and stage 2 is recorded as a
        // passed hide level.
        Singletone<StageManager>.Instance.CureentStage = new Stage(2);
        Singletone<LevelManager>.Instance.GoldCount.Add(5);
        Singletone<LevelManager>.Instance.PassCount = 4;
        CGShow show = Singletone<CGShowManager>.Instance.cGShows[0];
        show.IsUnlock = true;
        show.isTalkComplete = true;
        show.cGState = CGState.LT;
        Singletone<SaveWrite>.Instance.Save();
        // Saving twice still leaves one line, and the merged lists get no duplicates from the
        // second pass.
        Singletone<SaveWrite>.Instance.Save();

        Assert.Single(File.ReadAllLines(UnityEngine.Application.persistentDataPath + "/SaveData/Save.sav"));
        SaveObject saved = ReadBack();
        Assert.Equal(3, saved.PassStageID);
        Assert.Equal(new[] { 2 }, saved.PassHideIDList);
        // CG 1, unlocked during play, is appended after the saved 2.
        Assert.Equal(new[] { 2, 1 }, saved.UnlockCG);
        Assert.Equal(new[] { 2, 5 }, saved.GoldList);
        Assert.Equal(4, saved.PassCount);
        // There is one entry per CG show. The unlocked show stores its state and a talk flag of 1,
        // while the other stays at zeros.
        Assert.Equal(2, saved.cGInforList.Count);
        Assert.Equal((1001, (int)CGState.LT, 1), (saved.cGInforList[0].talkevent, saved.cGInforList[0].CGStep, saved.cGInforList[0].talkcomplete));
        Assert.Equal((1002, 0, 0), (saved.cGInforList[1].talkevent, saved.cGInforList[1].CGStep, saved.cGInforList[1].talkcomplete));

        // Restarting loads the stored state back into the shows, and show 2 counts as unlocked
        // because UnlockCG lists it.
        StartGame();
        Assert.Equal((true, CGState.LT, true), (Singletone<CGShowManager>.Instance.cGShows[0].IsUnlock, Singletone<CGShowManager>.Instance.cGShows[0].cGState, Singletone<CGShowManager>.Instance.cGShows[0].isTalkComplete));
        Assert.True(Singletone<CGShowManager>.Instance.cGShows[1].IsUnlock);
    }

    [Fact]
    public void PassStageIdRisesAndOnlyHideLevelsThatAreNotSpecialAreListed()
    {
        StartGame();
        // Stage 3 raises PassStageID from 0 to 3 but is not listed, since only hide levels that
        // are not special go into PassHideIDList.
        Singletone<StageManager>.Instance.CureentStage = new Stage(3);
        Singletone<SaveWrite>.Instance.Save();
        SaveObject saved = ReadBack();
        Assert.Equal(3, saved.PassStageID);
        Assert.Empty(saved.PassHideIDList);
    }

    [Fact]
    public void SaveGoldMergesTheGoldListIntoTheSave()
    {
        WriteSave("{\"SaveID\":1,\"PassStageID\":2,\"GoldList\":[1,2]}");
        StartGame();
        // Removing gold 1 in play does not drop it from the save: SaveGold merges, so the list
        // becomes 1, 2, 7.
        Singletone<LevelManager>.Instance.GoldCount.Remove(1);
        Singletone<LevelManager>.Instance.GoldCount.Add(7);
        Singletone<SaveWrite>.Instance.SaveGold();
        // Gold added after SaveGold does not show in SaveObjectDic; only the list as it was at the
        // call is kept.
        Singletone<LevelManager>.Instance.GoldCount.Add(8);
        Assert.Equal(new[] { 1, 2, 7 }, Singletone<SaveLoad>.Instance.SaveObjectDic[1].GoldList);

        SaveObject saved = ReadBack();
        Assert.Equal(new[] { 1, 2, 7 }, saved.GoldList);
        // SaveGold leaves fields it does not merge, such as PassStageID, as they were.
        Assert.Equal(2, saved.PassStageID);
    }

    [Fact]
    public void EnterGameStartsANewSaveWithoutAFileAndLoadsItWithOne()
    {
        SaveLoad saveLoad = Singletone<SaveLoad>.Instance;
        Assert.False(saveLoad.IsHaveData("SaveData/Save.sav"));
        // With no file, a new save 1 with zero progress is made in memory and nothing is written.
        saveLoad.EnterGameHandleSave();
        Assert.Equal((1, 0, 0), (saveLoad.SaveObjectDic[1].SaveID, saveLoad.SaveObjectDic[1].PassStageID, saveLoad.SaveObjectDic[1].GoldList.Count));
        Assert.False(saveLoad.IsHaveData("SaveData/Save.sav"));
        saveLoad.EnterGameHandleSave();
        Assert.Equal(1, saveLoad.SaveObjectDic[1].SaveID);

        // A save written from a SaveObject round-trips fields such as RePlayCount.
        WriteSave(JsonMapper.ToJson(new SaveObject { SaveID = 1, PassStageID = 2, RePlayCount = 5 }));
        Assert.True(saveLoad.IsHaveData("SaveData/Save.sav"));
        Assert.Equal(5, ReadBack().RePlayCount);
        Singletone<SaveLoad>.Instance.DeleteData("SaveData/Save.sav");
        Assert.False(Singletone<SaveLoad>.Instance.IsHaveData("SaveData/Save.sav"));
    }
}
