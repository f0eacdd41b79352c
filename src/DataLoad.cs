using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class DataLoad : Singletone<DataLoad>
{
    /// <summary>
    /// 所有数据加载。
    /// </summary>
    public void AllDataLoad()
    {
        DataToObject<Talk_Data>.InitData();
        DataToObject<MapPiece_Data>.InitData();
        DataToObject<LeveConfig_Data>.InitData();
        DataToObject<Stage_Data>.InitData();
        DataToObject<CGAnimation_Data>.InitData();
    }

    /// <summary>
    /// txt数据读取。
    /// </summary>
    public void DataLoadforTxt()
    {
        // Scans subfolders too, yet LoadTxtFile rebuilds the path from the bare name, so only
        // files directly in txtDataBase are found.
        DirectoryInfo dir = new DirectoryInfo(Application.streamingAssetsPath + "/txtDataBase/");
        FileInfo[] fileInfo = dir.GetFiles("*",SearchOption.AllDirectories);

        for (int i = 0; i < fileInfo.Length; i++)
        {
            if(fileInfo[i].Name.EndsWith(".txt"))
            LoadTxtFile(fileInfo[i].Name);
        }
    }

    /// <summary>
    /// 加载Txt文件名称。
    /// </summary>
    /// <param name="fileName"></param>
    private void LoadTxtFile(string fileName)
    {
        if (fileName == "local_En.txt")
            return;
        string FileFullPath = Application.streamingAssetsPath + "/txtDataBase/" + fileName;
        if (File.Exists(FileFullPath))
        {
            DataBase_Txt table = new DataBase_Txt();
            // The table key is the text before the first dot, and it must equal the data class
            // name that DataToObject looks up.
            string TableName = fileName.Split('.')[0];

            string[] fileLines = File.ReadAllLines(FileFullPath);
            for(int z = 0; z < fileLines.Length; z++)
            {
                // Every line, header included, is decrypted before being split.
                fileLines[z] = SaveWrite.Decrypt(fileLines[z]);
            }
            // Titles split on spaces or tabs with empties removed. A row with a tab splits on tabs
            // alone, so a cell may hold a space and an empty cell keeps its column; a row without
            // one splits on spaces.
            string[] titles = fileLines[0].Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            
            for (int i = 1; i < fileLines.Length; i++)
            {
                string line = fileLines[i];
                Dictionary<string, string> dic = new Dictionary<string, string>();
                string[] cells = line.Contains('\t') ? line.Split('\t') : line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                // Cells past the last title are left out.
                for (int j = 0; j < cells.Length && j < titles.Length; j++)
                {
                    if (cells[j] != "")
                    {
                        dic.Add(titles[j], cells[j]);
                    }
                    else
                    {
                        dic.Add(titles[j], " ");
                    }
                }
                table.tbl_data.Add(dic);
            }
            // Add throws if two files give the same table name.
            DataBase_TxtDic.Add(TableName, table);

            return;
        }
        Debug.LogError("data!!Error" + FileFullPath);
    }

    public Dictionary<string, DataBase_Txt> DataBase_TxtDic = new Dictionary<string, DataBase_Txt>();

}
