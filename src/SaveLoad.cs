using LitJson;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// 加载存档管理器。
/// </summary>
public class SaveLoad : Singletone<SaveLoad>
{
    public Dictionary<int, SaveObject> SaveObjectDic = new Dictionary<int, SaveObject>();

    public void Init()
    {

    }

    /// <summary>
    /// 获取全部存档，并储存在静态数据类里面。
    /// </summary>
    public void GetAllSaveFile()
    {
        // GetFiles throws if the SaveData folder is missing; EnterGameHandleSave only calls this
        // after Save.sav is found.
        DirectoryInfo dir = new DirectoryInfo(Application.persistentDataPath + "/SaveData");
        FileInfo[] fileInfo = dir.GetFiles("*", SearchOption.AllDirectories);

        for (int i = 0; i < fileInfo.Length; i++)
        {
            var Path = Application.persistentDataPath + "/SaveData" + "/" + fileInfo[i].Name;
            if (System.IO.Path.GetExtension(Path) == ".sav")
                LoadSaveFile(Path);
        }
    }


    /// <summary>
    /// 加载存档文件。
    /// </summary>
    /// <param name="fileNamePath"></param>
    private void LoadSaveFile(string fileNamePath)
    {
        FileInfo _file = new FileInfo(fileNamePath);
        FileStream read = _file.OpenRead();
        byte[] data = new byte[_file.Length];
        read.Seek(0, SeekOrigin.Begin);
        read.Read(data, 0, (int)_file.Length);
        read.Close();
        // Decodes with the platform default encoding, so saves must be written with the same one.
        string json = Encoding.Default.GetString(data);
        SaveObject obj = JsonMapper.ToObject<SaveObject>(json);
        // Keyed by SaveID; a later file with the same id replaces the earlier one.
        SaveObjectDic[obj.SaveID] = obj;
    }

    /// <summary>
    /// 进入游戏主界面处理存档。
    /// </summary>
    public void EnterGameHandleSave()
    {
        //判断是否有主存档，有则加载，无则直接创建一个新的主存档。
        //每次进入游戏主界面都进行同步
        if (Singletone<SaveLoad>.Instance.IsHaveData("SaveData/Save.sav"))
        {
            GetAllSaveFile();
        }
        else
        {
            SaveObject obj = new SaveObject();
            obj.Init();
            // The new save is kept only in memory; no file is written here, and it replaces any
            // save of that SaveID left from an earlier entry.
            SaveObjectDic[obj.SaveID] = obj;
        }
    }

    /// <summary>
    ///删除用户数据
    /// </summary>
    public void DeleteData(string file)
    {
        FileInfo _file = new FileInfo(Application.persistentDataPath + @"/" + file);
        _file.Delete();
    }
    /// <summary>
    /// 是否有此文件。
    /// </summary>
    /// <param name="file"></param>
    /// <returns></returns>
    public bool IsHaveData(string file)
    {
        FileInfo _file = new FileInfo(Application.persistentDataPath + @"/" + file);
        return _file.Exists;
    }

}
