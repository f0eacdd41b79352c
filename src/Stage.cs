/// <summary>
/// 关卡：a stage and its Stage_Data row.
/// </summary>
public class Stage
{
    public int StageID;

    public Stage_Data stage_Data;

    public Stage(int StageID)
    {
        this.StageID = StageID;
        stage_Data = DataToObject<Stage_Data>.GetDataForID(StageID);
    }
}
