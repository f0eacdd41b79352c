/*
 * Writes tables into a fresh temporary streamingAssetsPath with GameTest's WriteTable, loads them
 * with DataLoad.DataLoadforTxt, and maps them into typed rows with DataToObject<T>.InitData. It
 * checks lookup by ID and by predicate, the splitting of cells, and which files count as tables.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class TextTableTests : GameTest
{
    public TextTableTests()
    {
        // xUnit builds a new instance per test, so each test gets its own empty folder.
        Application.streamingAssetsPath = Directory.CreateTempSubdirectory().FullName;
    }

    [Fact]
    public void DataLoadDecryptsATableIntoTypedRowsFoundById()
    {
        WriteTable("Stage_Data",
            "ID TalkEventID TalkEventID2 HideLevel SpecialLevel MapType StageStepCount StepAchivementName PassAchivementName",
            "7 1001 0 1 0 2 12 ACH_9 ACH_10");

        Singletone<DataLoad>.Instance.DataLoadforTxt();
        // InitData reads what DataLoadforTxt loaded, so it must come second.
        DataToObject<Stage_Data>.InitData();

        Stage_Data row = DataToObject<Stage_Data>.GetDataForID(7);
        Assert.Equal(1001, row.TalkEventID);
        Assert.Equal(1, row.HideLevel);
        Assert.Equal(12, row.StageStepCount);
        Assert.Equal("ACH_9", row.StepAchivementName);
        // An ID with no row gives null.
        Assert.Null(DataToObject<Stage_Data>.GetDataForID(8));
    }

    [Fact]
    public void CellsSplitOnTabsAndSpacesAndOnlyEncryptedTxtTablesLoad()
    {
        // Cells split on tabs or spaces, and the double space in "2  2 6 7 8" still gives five
        // cells.
        WriteTable("MapPiece_Data", "ID\tLevelID LandPiece\tPositionX PositionY", "1\t2\t3\t4\t5", "2  2 6 7 8", "3 9 1 1 1");
        WriteTable("Stage_Data",
            "ID TalkEventID TalkEventID2 HideLevel SpecialLevel MapType StageStepCount StepAchivementName PassAchivementName",
            "8\t0\t0\t0\t0\t1\t9\t\tACH 10");
        // Written directly rather than through WriteTable, so, like notes.md, it is not counted
        // among the two loaded tables.
        File.WriteAllText(Application.streamingAssetsPath + "/txtDataBase/local_En.txt", "ID Text\n");
        File.WriteAllText(Application.streamingAssetsPath + "/txtDataBase/notes.md", "not a table");

        Singletone<DataLoad>.Instance.DataLoadforTxt();
        DataToObject<MapPiece_Data>.InitData();
        DataToObject<Stage_Data>.InitData();

        Assert.Equal(2, Singletone<DataLoad>.Instance.DataBase_TxtDic.Count);
        Stage_Data stage = DataToObject<Stage_Data>.GetDataForID(8);
        // In this tab-separated row the empty cell reads back as a single space, and "ACH 10"
        // stays one cell.
        Assert.Equal((9, " ", "ACH 10"), (stage.StageStepCount, stage.StepAchivementName, stage.PassAchivementName));
        MapPiece_Data first = DataToObject<MapPiece_Data>.GetDataForID(1);
        Assert.Equal(new[] { 2, 3, 4, 5 }, new[] { first.LevelID, first.LandPiece, first.PositionX, first.PositionY });
        // Rows 1 and 2 both have LevelID 2, while GetDataForMatch returns the single row with
        // LevelID 9.
        Assert.Equal(2, DataToObject<MapPiece_Data>.GetDataListForMatch(p => p.LevelID == 2).Count);
        Assert.Equal(3, DataToObject<MapPiece_Data>.GetDataForMatch(p => p.LevelID == 9).ID);
    }
}
