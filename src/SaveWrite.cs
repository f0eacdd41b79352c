/*
 * Writes save slot 1, held by SaveLoad, as JSON to SaveData/Save.sav under the persistent data
 * path, after merging in current progress. Save folds in the current stage, hidden-level clears,
 * CG unlocks and states, the pass count and gold records; SaveGold folds in only gold records.
 * Both overwrite the whole file with the slot's full state. The DES pair converts between strings
 * and Base64 text, and Decrypt is what LocalizationManager runs on each line of its text tables.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;



public class SaveWrite : Singletone<SaveWrite>
{
    /// <summary>
    /// 储存进度
    /// </summary>
    public void Save()
    {
        // The folder is created on the first save; the messages go to standard output, not the
        // Unity console.
        string saveDataPath = Application.persistentDataPath + "/" + "SaveData";

        if (Directory.Exists(saveDataPath))
        {
            Console.WriteLine("此文件夹已经存在，无需创建！");
        }
        else
        {
            Directory.CreateDirectory(saveDataPath);
            Console.WriteLine(saveDataPath + " 创建成功!");
        }

        // Both save methods write this one file, so whichever runs last leaves the file holding
        // the full slot state.
        FileInfo fi = new FileInfo(saveDataPath + "/" + "Save.sav");

        // Slot 1 must already exist in SaveObjectDic; a missing key throws before anything is
        // written.
        SaveObject SO = Singletone<SaveLoad>.Instance.SaveObjectDic[1];

        SO.SaveID = 1;

        // Progress only rises: a saved stage of 5 with current stage 3 stays 5, while current
        // stage 7 makes it 7.
        if (SO.PassStageID < Singletone<StageManager>.Instance.CureentStage.StageID)
        {
            SO.PassStageID = Singletone<StageManager>.Instance.CureentStage.StageID;
        }

        // A stage counts as a hidden-level clear only when HideLevel is 1 and SpecialLevel is 0,
        // and each stage ID is added at most once.
        if (Singletone<StageManager>.Instance.CureentStage.stage_Data.HideLevel == 1 && Singletone<StageManager>.Instance.CureentStage.stage_Data.SpecialLevel == 0)
        {
            if (!SO.PassHideIDList.Contains(Singletone<StageManager>.Instance.CureentStage.StageID))
            {
                SO.PassHideIDList.Add(Singletone<StageManager>.Instance.CureentStage.StageID);
            }
        }


        for (int i = 0; i < Singletone<CGShowManager>.Instance.cGShows.Count; i++)
        {
            // Unlocks are only ever added, so a CG that is locked again in memory stays unlocked
            // in the save.
            if (Singletone<CGShowManager>.Instance.cGShows[i].IsUnlock)
            {
                if (!SO.UnlockCG.Contains(Singletone<CGShowManager>.Instance.cGShows[i].ID))
                {
                    SO.UnlockCG.Add(Singletone<CGShowManager>.Instance.cGShows[i].ID);
                }
            }

            // Entries are keyed by talk event ID. One is created the first time a talk event is
            // seen, and after that its step and completion flag are overwritten on every save.
            var infor = SO.cGInforList.Find(p => p.talkevent == Singletone<CGShowManager>.Instance.cGShows[i].talkEventID);

            if (infor == null)
            {
                infor = new CGInfor();

                infor.talkevent = Singletone<CGShowManager>.Instance.cGShows[i].talkEventID;

                SO.cGInforList.Add(infor);
            }

            // Stored as an integer through a cast, so a saved step only reads back correctly while
            // that numbering stays the same.
            infor.CGStep = (int)Singletone<CGShowManager>.Instance.cGShows[i].cGState;

            if (Singletone<CGShowManager>.Instance.cGShows[i].isTalkComplete)
            {
                infor.talkcomplete = 1;
            }
            else
            {
                infor.talkcomplete = 0;
            }
        }

        // Unlike the stage ID, this value is overwritten rather than kept at its maximum.
        SO.PassCount = Singletone<LevelManager>.Instance.PassCount;


        for (int i = 0; i < Singletone<LevelManager>.Instance.GoldCount.Count; i++)
        {
            int GoldID = Singletone<LevelManager>.Instance.GoldCount[i];

            if (!SO.GoldList.Contains(GoldID))
            {
                SO.GoldList.Add(GoldID);
            }
        }


        SO.SaveDate = DateTime.Now.Hour;

        // CreateText replaces any existing content of the file.
        StreamWriter sw = fi.CreateText();
        string json = LitJson.JsonMapper.ToJson(SO);
        sw.WriteLine(json);
        sw.Close();
        sw.Dispose();
    }

    /// <summary>
    /// 储存进度
    /// </summary>
    public void SaveGold()
    {
        string saveDataPath = Application.persistentDataPath + "/" + "SaveData";

        if (Directory.Exists(saveDataPath))
        {
            Console.WriteLine("此文件夹已经存在，无需创建！");
        }
        else
        {
            Directory.CreateDirectory(saveDataPath);
            Console.WriteLine(saveDataPath + " 创建成功!");
        }

        FileInfo fi = new FileInfo(saveDataPath + "/" + "Save.sav");

        SaveObject SO = Singletone<SaveLoad>.Instance.SaveObjectDic[1];

        SO.SaveID = 1;

        // Merged as Save does: IDs already saved stay, and the save keeps its own list.
        foreach (int GoldID in Singletone<LevelManager>.Instance.GoldCount)
        {
            if (!SO.GoldList.Contains(GoldID))
            {
                SO.GoldList.Add(GoldID);
            }
        }

        SO.SaveDate = DateTime.Now.Hour;

        StreamWriter sw = fi.CreateText();
        string json = LitJson.JsonMapper.ToJson(SO);
        sw.WriteLine(json);
        sw.Close();
        sw.Dispose();
    }



    /// <summary>
    /// 加密算法
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    private static string Encrypt(string str)  //加密算法  
    {
        DESCryptoServiceProvider descsp = new DESCryptoServiceProvider(); //实例化加/解密类对象    

        // The same bytes serve as both key and IV, so Encrypt and Decrypt must build them
        // identically or decryption fails.
        byte[] key = Encoding.Unicode.GetBytes("XXXX"); //定义字节数组，用来存储密钥    

        byte[] data = Encoding.Unicode.GetBytes(str);//定义字节数组，用来存储要加密的字符串  

        MemoryStream MStream = new MemoryStream(); //实例化内存流对象      

        //使用内存流实例化加密流对象   
        CryptoStream CStream = new CryptoStream(MStream, descsp.CreateEncryptor(key, key), CryptoStreamMode.Write);

        CStream.Write(data, 0, data.Length);  //向加密流中写入数据      

        CStream.FlushFinalBlock();              //释放加密流      

        return Convert.ToBase64String(MStream.ToArray());//返回加密后的字符串  
    }

    /// <summary>
    /// 解密算法
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string Decrypt(string str)     //解密算法  
    {
        DESCryptoServiceProvider descsp = new DESCryptoServiceProvider();//实例化加/解密类对象    

        byte[] key = Encoding.Unicode.GetBytes("XXXX"); //定义字节数组，用来存储密钥    

        // Input must be Base64. The decoded bytes are decrypted and read back as UTF-16, the
        // encoding Encrypt writes with.
        byte[] data = Convert.FromBase64String(str);//定义字节数组，用来存储要解密的字符串  

        MemoryStream MStream = new MemoryStream();//实例化内存流对象      

        //使用内存流实例化解密流对象       
        CryptoStream CStream = new CryptoStream(MStream, descsp.CreateDecryptor(key, key), CryptoStreamMode.Write);

        CStream.Write(data, 0, data.Length);      //向解密流中写入数据     

        CStream.FlushFinalBlock();               //释放解密流      

        return Encoding.Unicode.GetString(MStream.ToArray());       //返回解密后的字符串  
    }
}
