using System.Collections.Generic;

/// <summary>
/// 关卡管理器：the current stage's play, and the gold and pass counts seeded from the save, which
/// SaveWrite writes back over it.
/// </summary>
public class LevelManager : Singletone<LevelManager>
{
    public int PlayerStep;

    public bool isGetGold;

    public bool isDrag;

    public string LevelName;

    public List<int> GoldCount = new List<int>();

    public int PassCount;

    public void Init()
    {
        SaveObject saveObject = Singletone<SaveLoad>.Instance.SaveObjectDic[1];
        GoldCount = new List<int>(saveObject.GoldList);
        PassCount = saveObject.PassCount;
    }
}
