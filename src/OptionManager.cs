/*
 * Owns the live GameOption and applies it. Init loads saved settings, sets the window mode and
 * selects the language table. The Left/Right methods step the option and send
 * SettingPageView_Event so the settings view redraws. Resolution changes take effect only when
 * Resolution() is called, and PlayerGameOptionSave writes the same PlayerPrefs keys that
 * LoadOptionInfor reads.
 */
using UnityEngine;

public class OptionManager : Singletone<OptionManager>
{
    public GameOption CurrentOption;

    public bool IsOpting = false;

    public void Init()
    {
        CurrentOption = new GameOption();
        CurrentOption.LoadOptionInfor();
        Screen.SetResolution(Screen.width, Screen.height, CurrentOption.IsWindow == 0);
        // Must follow LoadOptionInfor, since SwitchLunguage picks the table from LanguageCount.
        LocalizationManager.Instance.SwitchLunguage();
    }

    public void LeftLanguage()
    {
        CurrentOption.LeftLanguage();
        // SwitchLunguage also sends Label_Event, so labels refresh before the settings view is
        // told to redraw.
        LocalizationManager.Instance.SwitchLunguage();

        EventManager.SendEvent(EventTypeName.SettingPageView_Event);
    }

    public void RightLanguage()
    {
        CurrentOption.RightLanguage();
        LocalizationManager.Instance.SwitchLunguage();
        EventManager.SendEvent(EventTypeName.SettingPageView_Event);
    }

    public void RightResolution()
    {
        CurrentOption.RightResolution();
        // Only the index moves here; the screen keeps its size until Resolution() applies it.
        EventManager.SendEvent(EventTypeName.SettingPageView_Event);
    }

    public void LeftResolution()
    {
        CurrentOption.LeftResolution();
        EventManager.SendEvent(EventTypeName.SettingPageView_Event);
    }

    public void FixWindow(int IsWindow)
    {
        CurrentOption.IsWindow = IsWindow;
        Screen.SetResolution(Screen.width, Screen.height, IsWindow == 0);
    }

    public int Language()
    {
        return CurrentOption.LanguageList[CurrentOption.LanguageCount];
    }

    public string Resolution()
    {
        if (CurrentOption.ResulutionCount >= CurrentOption.ResolutionList.Count)
        {
            CurrentOption.ResulutionCount = 0;
        }
        var resolution = CurrentOption.ResolutionList[CurrentOption.ResulutionCount];
        Screen.SetResolution(resolution.width, resolution.Heigh, CurrentOption.IsWindow == 0);
        return resolution.Name;
    }

    public void PlayerGameOptionSave()
    {
        PlayerPrefs.SetFloat("BGMPoint", CurrentOption.BGMPoint);
        PlayerPrefs.SetFloat("SoundPoint", CurrentOption.SoundPoint);
        PlayerPrefs.SetFloat("SpeakPoint", CurrentOption.SpeakPoint);
        PlayerPrefs.SetInt("IsWindow", CurrentOption.IsWindow);
        PlayerPrefs.SetInt("LanguageCount", CurrentOption.LanguageCount);
        PlayerPrefs.SetInt("ResulutionCount", CurrentOption.ResulutionCount);
        PlayerPrefs.Save();
    }

    public void StartOptionProgress()
    {
        // While this is true, HandleManager ignores Space presses on buttons.
        IsOpting = true;
    }

    public void EndOptionHandle()
    {
        IsOpting = false;
    }
}
