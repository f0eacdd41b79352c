using LitJson;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Lazily created singleton; both language tables load from StreamingAssets the first time Instance
/// is read.
/// </summary>
public class LocalizationManager
{
    Dictionary<int, string> LocaliztionDic = new Dictionary<int, string>();
    Dictionary<int, string> LocaliztionDic_CN = new Dictionary<int, string>();
    Dictionary<int, string> LocaliztionDic_EN = new Dictionary<int, string>();

    private static LocalizationManager _instance;

    public static LocalizationManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LocalizationManager();
            }

            // Reloads while the Chinese table is empty, so a missing or empty file causes a reload
            // on every access.
            if(_instance.LocaliztionDic_CN.Count == 0)
            {
                _instance.Init();
            }
            return _instance;
        }
    }

    public void Init()
    {
        // A reload starts from empty tables, so a key loaded before is not added twice.
        LocaliztionDic_CN.Clear();
        LocaliztionDic_EN.Clear();
        LoadText("local_Cn", LocaliztionDic_CN);
        LoadText("local_En", LocaliztionDic_EN);
    }

    /// <summary>
    /// 加载文本Key
    /// </summary>
    /// <param name="Name"></param>
    /// <param name="_localiztionDic"></param>
    private void LoadText(string Name, Dictionary<int, string> _localiztionDic)
    {
        var fileLines = File.ReadAllLines(Application.streamingAssetsPath + "/txtDataBase" + "/" + Name + ".txt");

        //这里避开了第一行是注释 选择下标1开始
        for (int i = 1; i < fileLines.Length; i++)
        {
            // Each line after the first is a Base64 DES string in the format Decrypt reads.
            fileLines[i] = SaveWrite.Decrypt(fileLines[i]);

            string[] t_cells = fileLines[i].Split(new char[2] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
            int key = System.Convert.ToInt32(t_cells[0]);
            // English keeps the whole line minus the leading key, so words with spaces survive;
            // tabs become spaces. Chinese keeps only the first word after the key.
            string value = fileLines[i].Remove(fileLines[i].IndexOf(key.ToString()), key.ToString().Length).Replace("\t", " ");
            if (t_cells.Length > 1)
            {
                if (Name == "local_En")
                {
                    // Add throws on a duplicate key, so each ID may appear only once per file.
                    _localiztionDic.Add(key, value);
                }
                else
                {
                    _localiztionDic.Add(key, t_cells[1]);
                }
            }
        }
    }

    /// <summary>
    /// 获得文本值 Key值
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public string GetText(int ID)
    {
        if (LocaliztionDic.ContainsKey(ID))
        {
            return LocaliztionDic[ID];
        }
        else
        {
            // Unknown IDs, or any ID before SwitchLunguage has chosen a table, give empty text.
            return "";
        }
    }

    /// <summary>
    /// LanguageCount 0 picks Chinese and 1 picks English; other values keep the current table.
    /// Labels are then told to refresh.
    /// </summary>
    public void SwitchLunguage()
    {
        if (Singletone<OptionManager>.Instance.CurrentOption.LanguageCount == 0)
        {
            LocaliztionDic = LocaliztionDic_CN;
        }
        else if (Singletone<OptionManager>.Instance.CurrentOption.LanguageCount == 1)
        {
            LocaliztionDic = LocaliztionDic_EN;
        }

        EventManager.SendEvent(EventTypeName.Label_Event);
    }
}
