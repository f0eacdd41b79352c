/*
 * Holds the data of one save slot, which SaveWrite serializes whole to JSON. CGInfor records, for
 * each talk event, the CG stage and whether its talk has finished.
 */
using System; 
using System.Collections.Generic;
using UnityEngine;

public class SaveObject
{
    public int SaveID;  //记录当前存档位置
    public List<int> UnlockCG = new List<int>();  //记录已经解锁的CG ID
    public List<int> PassHideIDList = new List<int>(); //记录已经钻研过的关卡
    public List<int> GoldList = new List<int>(); //记录已经完成的黄金记录
    public List<int> UnlandList = new List<int>(); //记录已经解锁的地区
    public List<int> PitfallList = new List<int>(); //记录已经开启的陷阱
    public List<CGInfor> cGInforList = new List<CGInfor>(); //记录CG事件阶段 
    public int SaveDate;  //记录最后一次保存的时间
    public int PassStageID; //记录最后完成的关卡进展
    public int PassCount; //记录当前完成的关卡数量
    public int RePlayCount; //记录已经重玩的次数

    public void Init()
    {
        this.SaveID = 1;
        this.PassStageID = 0;
        this.PassCount = 0;
        this.RePlayCount = 0;
        // Only the hour of day (0 to 23) is stored, not a full time stamp.
        this.SaveDate = DateTime.Now.Hour;
    }
}

public class CGInfor
{
    public int talkevent;
    public int CGStep;
    public int talkcomplete;
}
