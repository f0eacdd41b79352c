/*
 * Defines the row types that turn one parsed table row, a map from column title to cell text, into
 * typed fields. DataBase_Txt holds a whole table as such maps; DataToObject creates each row type
 * with new T() and calls its InitData once per map, choosing the table whose name equals the class
 * name. Each override reads its columns by exact title, so a missing column throws
 * KeyNotFoundException, and int columns go through Convert.ToInt32, which throws FormatException
 * on non-numeric text.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 数据库基类。
/// </summary>
public class DataBase_Txt
{
    /// <summary>
    /// One map per data line, in file order, keyed by the column titles of the file's first line.
    /// </summary>
    public List<Dictionary<string, string>> tbl_data = new List<Dictionary<string, string>>();
}
/// <summary>
/// 数据库基类。
/// </summary>
public class DataBase
{
    /// <summary>
    /// Set by each override from the ID column and used by DataToObject.GetDataForID; nothing here
    /// keeps it unique.
    /// </summary>
    public int ID;
    /// <summary>
    /// 需要子类重写。
    /// </summary>
    /// <param name="data"></param>
    public virtual void InitData(Dictionary<string, string> data)
    {

    }

}

/// <summary>
/// One line of a talk event; its CG, animation and sound columns are text while the rest, including
/// the loop flag, are integers.
/// </summary>
public class Talk_Data:DataBase
{
    public int TalkEventID;
    public int Name;
    public int Content;
    public int IsOpenImage;
    public int LeftRoleID;
    public int LeftAnimationID;
    public int RightRoleID;
    public int RightAnimationID;

    public int MiddleRoleID;
    public int MiddleAnimationID;
    public string CGID;
    public string CGAnimatinID;
    public string Sound;
    public int IsLoop;


    public override void InitData(Dictionary<string, string> data)
    {
        // Numbers parse with surrounding spaces allowed, e.g. "12" gives 12, but an empty cell
        // stored as " " has no digits and throws FormatException.
        ID = Convert.ToInt32(data["ID"]);
        TalkEventID = Convert.ToInt32(data["TalkEventID"]);
        Name = Convert.ToInt32(data["Name"]);
        Content = Convert.ToInt32(data["Content"]);
        IsOpenImage = Convert.ToInt32(data["IsOpenImage"]);
        LeftRoleID = Convert.ToInt32(data["LeftRoleID"]);
        LeftAnimationID = Convert.ToInt32(data["LeftAnimationID"]);
        RightRoleID = Convert.ToInt32(data["RightRoleID"]);
        RightAnimationID = Convert.ToInt32(data["RightAnimationID"]);
        MiddleRoleID = Convert.ToInt32(data["MiddleRoleID"]);
        MiddleAnimationID = Convert.ToInt32(data["MiddleAnimationID"]);
        // String columns are kept as written; an empty cell of a tab-separated row reads as " ".
        CGID = data["CGID"];
        CGAnimatinID = data["CGAnimatinID"];
        Sound = data["Sound"];
        IsLoop = Convert.ToInt32(data["IsLoop"]);
    }
}

public class MapPiece_Data:DataBase
{
    public int LevelID;
    public int LandPiece;
    public int PositionX;
    public int PositionY;


    public override void InitData(Dictionary<string, string> data)
    {
        ID = Convert.ToInt32(data["ID"]);
        LevelID = Convert.ToInt32(data["LevelID"]);
        LandPiece = Convert.ToInt32(data["LandPiece"]);
        PositionX = Convert.ToInt32(data["PositionX"]);
        PositionY = Convert.ToInt32(data["PositionY"]);
    }
}

public class LeveConfig_Data : DataBase
{
    public int LevelID;
    public int Player;
    public int Box;

    public int Boss;
    public int IsGold;
    public int PositionX;
    public int PositionY;


    public override void InitData(Dictionary<string, string> data)
    {
        ID = Convert.ToInt32(data["ID"]);
        LevelID = Convert.ToInt32(data["LevelID"]);
        Player = Convert.ToInt32(data["Player"]);
        Box = Convert.ToInt32(data["Box"]);
        Boss = Convert.ToInt32(data["Boss"]);
        IsGold = Convert.ToInt32(data["IsGold"]);
        PositionX = Convert.ToInt32(data["PositionX"]);
        PositionY = Convert.ToInt32(data["PositionY"]);
    }
}


    /// <summary>
    /// StageStepCount and the two achievement names are what AchivementManager reads to decide
    /// which Steam achievements a finished stage unlocks.
    /// </summary>
    public class Stage_Data:DataBase
{
    public int TalkEventID;
    public int TalkEventID2;
    public int HideLevel;
    public int SpecialLevel;
    public int MapType;

    public int StageStepCount;
    public string StepAchivementName;
    public string PassAchivementName;


    public override void InitData(Dictionary<string, string> data)
    {

        ID = Convert.ToInt32(data["ID"]);
        TalkEventID = Convert.ToInt32(data["TalkEventID"]);
        TalkEventID2 = Convert.ToInt32(data["TalkEventID2"]);
        HideLevel = Convert.ToInt32(data["HideLevel"]);
        SpecialLevel = Convert.ToInt32(data["SpecialLevel"]);
        MapType = Convert.ToInt32(data["MapType"]);
        StageStepCount = Convert.ToInt32(data["StageStepCount"]);
        // Achievement names are kept as raw text and passed straight on as Steam ids, so an empty
        // cell gives the id " ".
        StepAchivementName = data["StepAchivementName"];
        PassAchivementName = data["PassAchivementName"];


    }
}

public class CGAnimation_Data : DataBase
{
    public int TalkEventID;
    public string CGName;
    public string CG_BG_Name;
    public string CG1Ani_Name_JT;
    public string CG2Ani_Name_CY;
    public string CG_Sound_CY;
    public string CG3Ani_Name_LT;
    public string CG_Sound_LT;
    public string CG4Ani_Name_GC;
    public string CG_Sound_GC;
    public string CG5Ani_Name_YT;
    public string CG_Sound_YT;
    public string ACH_SE;

    public string ACH_CON;

    /// <summary>
    /// Apart from ID and TalkEventID every column is stored as text, so only those two can fail to
    /// parse.
    /// </summary>
    public override void InitData(Dictionary<string, string> data)
    {
        ID = Convert.ToInt32(data["ID"]);
        TalkEventID = Convert.ToInt32(data["TalkEventID"]);
        CGName = data["CGName"];
        CG_BG_Name = data["CG_BG_Name"];
        CG1Ani_Name_JT = data["CG1Ani_Name_JT"];
        CG2Ani_Name_CY = data["CG2Ani_Name_CY"];
        CG_Sound_CY = data["CG_Sound_CY"];
        CG3Ani_Name_LT = data["CG3Ani_Name_LT"];
        CG_Sound_LT = data["CG_Sound_LT"];
        CG4Ani_Name_GC = data["CG4Ani_Name_GC"];
        CG_Sound_GC = data["CG_Sound_GC"];
        CG5Ani_Name_YT = data["CG5Ani_Name_YT"];
        CG_Sound_YT = data["CG_Sound_YT"];
        ACH_SE = data["ACH_SE"];
        ACH_CON = data["ACH_CON"];
    }
}
