using System.Collections.Generic;

/// <summary>
/// The steps of a CG show, in the order of CGAnimation_Data's animation columns.
/// </summary>
public enum CGState
{
    None,
    JT,
    CY,
    LT,
    GC,
    YT,
}

/// <summary>
/// One CG show: its CGAnimation_Data row, whether it is unlocked and how far it has gone.
/// </summary>
public class CGShow
{
    public int ID;
    public int talkEventID;
    public bool IsUnlock;
    public bool isTalkComplete;
    public CGState cGState;
}

/// <summary>
/// CG管理器：one show per CGAnimation_Data row, its state taken from the save, which SaveWrite
/// writes back.
/// </summary>
public class CGShowManager : Singletone<CGShowManager>
{
    public List<CGShow> cGShows = new List<CGShow>();

    public void Init()
    {
        SaveObject saveObject = Singletone<SaveLoad>.Instance.SaveObjectDic[1];
        foreach (CGAnimation_Data data in DataToObject<CGAnimation_Data>.GetDataAllList())
        {
            CGShow cGShow = new CGShow { ID = data.ID, talkEventID = data.TalkEventID, IsUnlock = saveObject.UnlockCG.Contains(data.ID) };
            CGInfor infor = saveObject.cGInforList.Find(p => p.talkevent == data.TalkEventID);
            if (infor != null)
            {
                cGShow.cGState = (CGState)infor.CGStep;
                cGShow.isTalkComplete = infor.talkcomplete == 1;
            }
            cGShows.Add(cGShow);
        }
    }
}
