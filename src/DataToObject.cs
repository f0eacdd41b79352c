/*
 * Turns the loaded text table named after T into a list of T and serves lookups on it. InitData
 * needs DataLoad to have loaded that table and builds the list only once; the getters index by
 * type name, so calling one before InitData throws KeyNotFoundException.
 */
using System.Collections.Generic;

/// <summary>
/// 数据到对象输出类。
/// </summary>
/// <typeparam name="T"></typeparam>
/// 

public class DataToObject<T> where T : DataBase,new()
{

    /// <summary>
    /// Static per closed generic type, so each T has its own dictionary holding at most its own
    /// key.
    /// </summary>
    public static Dictionary<string, List<T>> databaseDic = new Dictionary<string, List<T>>();

    public static void InitData()
    {
        string tableName = typeof(T).Name;

        if (!databaseDic.ContainsKey(tableName))
        {
            List<T> tempdataBaseList = new List<T>();
            for (int i = 0; i < Singletone<DataLoad>.Instance.DataBase_TxtDic[tableName].tbl_data.Count; i++)
            {
                T temp = new T();
                temp.InitData(Singletone<DataLoad>.Instance.DataBase_TxtDic[tableName].tbl_data[i]);
                tempdataBaseList.Add(temp);
            }
            databaseDic.Add(tableName, tempdataBaseList);
        }
    }

    public static T GetDataForID(int id)
    {
        // Returns the first row in file order with that ID, or null when none has it.
        return databaseDic[typeof(T).Name].Find(p => p.ID == id);
    }


    public static T GetDataForMatch(System.Predicate<T> match)
    {
        return databaseDic[typeof(T).Name].Find(match);
    }

    public static List<T> GetDataListForMatch(System.Predicate<T> match)
    {
        return databaseDic[typeof(T).Name].FindAll(match);
    }

    public static List<T> GetDataAllList()
    {
        return databaseDic[typeof(T).Name];
    }
}
