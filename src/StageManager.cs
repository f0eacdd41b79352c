/// <summary>
/// 关卡流程管理器。The first stage of Stage_Data is current at start.
/// </summary>
public class StageManager : Singletone<StageManager>
{
    public Stage CureentStage;

    public void Init()
    {
        CureentStage = new Stage(DataToObject<Stage_Data>.GetDataAllList()[0].ID);
    }

    /// <summary>
    /// Starts the current stage afresh and fades in the battle page.
    /// </summary>
    public void EnterStage()
    {
        Singletone<LevelManager>.Instance.PlayerStep = 0;
        Singletone<LevelManager>.Instance.isDrag = false;
        Singletone<LevelManager>.Instance.isGetGold = false;
        Singletone<LevelManager>.Instance.LevelName = CureentStage.StageID.ToString();
        Singletone<UIManager>.Instance.OpenPage("BattlePageView", new EnterAnimationPageControl());
    }
}
