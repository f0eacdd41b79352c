/*
 * Holds the settings screen's state: three volume levels, plus a language list and a resolution
 * list. Each list has a current index and a state telling the UI whether that index is at the
 * first, last or an inner position. The constructor fills defaults and builds the resolution list,
 * and LoadOptionInfor then overlays values saved in PlayerPrefs. The Left/Right methods step an
 * index by one place, stop at the ends and refresh its state. Nothing here changes the screen;
 * callers apply the chosen entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameResolution
{
    public string Name;
    public int Heigh;
    public int width;
}

public class GameOption
{
    /// 语言列表，暂时先定义中英
    public List<int> LanguageList = new List<int>();

    /// <summary>
    /// 分辨率列表
    /// </summary>
    public List<GameResolution> ResolutionList = new List<GameResolution>();

    //设定音乐声音大小
    public float BGMPoint;

    //设定音效声音大小
    public float SoundPoint;

    //设定语音声音大小
    public float SpeakPoint;

    /// <summary>
    /// 语言形态下标
    /// </summary>
    public int LanguageCount;

    /// <summary>
    /// 分辨率下标
    /// </summary>
    public int ResulutionCount;

    /// <summary>
    /// 设置UI表现   
    /// </summary>
    public SelectState LanguageSelectState = SelectState.Right;

    public SelectState ResulutionSelectState;

    /// <summary>
    /// Callers pass IsWindow == 0 as the fullscreen argument, so 0 means fullscreen and any other
    /// value means windowed.
    /// </summary>
    public int IsWindow;

    public GameOption()
    {
        BGMPoint = 0.5f;
        SoundPoint = 0.5f;
        SpeakPoint = 0.5f;
        // With two entries, the Left/Right methods keep LanguageCount at 0 or 1; SwitchLunguage
        // maps 0 to the Chinese table and 1 to the English one.
        LanguageList.Add(10014);
        LanguageList.Add(10015);
        InitResolution();

        // If the display reports none of the four accepted sizes, the current desktop resolution
        // becomes the only entry, so the list is never empty.
        if (ResolutionList.Count <= 0)
        {
            GameResolution gameResolution = new GameResolution();
            gameResolution.Heigh = Screen.currentResolution.height;
            gameResolution.width = Screen.currentResolution.width;
            // Name is the width, an X and the height, e.g. 1920X1080. It is both the label shown
            // and the key used to reject duplicates.
            gameResolution.Name = gameResolution.width + "X" + gameResolution.Heigh;
            ResolutionList.Add(gameResolution);
        }
        LanguageCount = 0;
        ResulutionCount = 0;
    }

    public void LoadOptionInfor()
    {
        // Each read passes the constructor's value as its default, so keys that were never saved
        // keep 0.5 volume and index 0.
        BGMPoint = PlayerPrefs.GetFloat("BGMPoint", BGMPoint);
        SoundPoint = PlayerPrefs.GetFloat("SoundPoint", SoundPoint);
        SpeakPoint = PlayerPrefs.GetFloat("SpeakPoint", SpeakPoint);
        LanguageCount = PlayerPrefs.GetInt("LanguageCount", LanguageCount);
        CheckLanguageSettingUI();
        ResulutionCount = PlayerPrefs.GetInt("ResulutionCount", ResulutionCount);
        // An index saved on a display with more modes falls back to the first entry.
        if (ResulutionCount >= ResolutionList.Count)
        {
            ResulutionCount = 0;
        }
        CheckResolutionSettingUI();
        // No default is given here, so a fresh install reads 0, which means fullscreen.
        IsWindow = PlayerPrefs.GetInt("IsWindow");
    }

    /// <summary>
    /// 返回左语种
    /// </summary>
    public int LeftLanguage()
    {
        // Steps toward index 0 and stops there; with two languages, repeated calls go 1 → 0 → 0.
        if (LanguageCount >= 1)
        {
            LanguageCount--;
        }
        CheckLanguageSettingUI();
        return LanguageList[LanguageCount];
    }

    /// <summary>
    /// 返回右语种
    /// </summary>
    /// <returns></returns>
    public int RightLanguage()
    {
        if (LanguageCount < LanguageList.Count - 1)
        {
            LanguageCount++;
        }
        CheckLanguageSettingUI();
        return LanguageList[LanguageCount];
    }

    /// <summary>
    /// 返回右分辨率语种
    /// </summary>
    /// <returns></returns>
    public string RightResolution()
    {
        if(ResulutionCount < ResolutionList.Count-1)
        {
            ResulutionCount++;
        }
        CheckResolutionSettingUI();
        return ResolutionList[ResulutionCount].Name;
    }

    /// <summary>
    ///  返回左分辨率语种
    /// </summary>
    /// <returns></returns>
    public string LeftResolution()
    {
        if (ResulutionCount >= 1)
        {
            ResulutionCount--;
        }
        CheckResolutionSettingUI();
        return ResolutionList[ResulutionCount].Name;
    }

    private void InitResolution()
    {
        var t_Resolutions = Screen.resolutions;

        // Walks from the largest listed mode down to the smallest. Refresh-rate duplicates collapse
        // by name.
        for (int i = t_Resolutions.Length - 1; i >= 0; i--)
        {
            // Only these four 16:9 sizes are accepted, so after name de-duplication the list holds
            // at most four entries.
            if ((t_Resolutions[i].width == 2560 && t_Resolutions[i].height == 1440)
                || (t_Resolutions[i].width == 1920 && t_Resolutions[i].height == 1080)
                || (t_Resolutions[i].width == 1600 && t_Resolutions[i].height == 900)
                || (t_Resolutions[i].width == 1280 && t_Resolutions[i].height == 720))
            {
                GameResolution gameResolution = new GameResolution();
                gameResolution.Heigh = t_Resolutions[i].height;
                gameResolution.width = t_Resolutions[i].width;
                gameResolution.Name = gameResolution.width + "X" + gameResolution.Heigh;
                if (ResolutionList.Find(p=>p.Name == gameResolution.Name)==null)
                {
                    ResolutionList.Add(gameResolution);
                }
            }
        }
    }

    private void CheckLanguageSettingUI()
    {
        // With a single entry the last index is also 0, so the first branch wins and the state is
        // Right, not Left.
        if (LanguageCount == LanguageList.Count - 1)
        {
            LanguageSelectState = SelectState.Right;
        }
        else if (LanguageCount == 0)
        {
            LanguageSelectState = SelectState.Left;
        }

        // Middle needs an index strictly between the ends, so it only occurs with three or more
        // entries. With four resolutions, indexes 1 and 2 give Middle.
        if (LanguageCount < LanguageList.Count - 1 && LanguageCount > 0)
        {
            LanguageSelectState = SelectState.Middle;
        }
    }

    private void CheckResolutionSettingUI()
    {
        // Applies the same rules as the language check, to the resolution index.
        if (ResulutionCount == ResolutionList.Count - 1)
        {
            ResulutionSelectState = SelectState.Right;
        }
        else if (ResulutionCount == 0)
        {
            ResulutionSelectState = SelectState.Left;
        }
        if (ResulutionCount < ResolutionList.Count - 1 && ResulutionCount > 0)
        {
            ResulutionSelectState = SelectState.Middle;
        }
    }
}
