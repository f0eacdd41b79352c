/*
 * Drives the OptionManager singleton through start-up, PlayerPrefs loading, left and right
 * stepping of language and resolution, window mode and saving. It also checks the
 * LocalizationManager texts and Label refreshes that follow a language switch. Each test starts a
 * game through GameTest. PlayerPrefs set during a test only take effect after NewScene and
 * StartGame rebuild the game. The text test points streamingAssetsPath at a temporary folder and
 * calls Init itself, so it reads only the tables it writes.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Options and localisation: defaults, PlayerPrefs, stepping, window mode, texts and labels.
/// </summary>
public class OptionTests : GameTest
{
    /// <summary>
    /// Every call goes to the same singleton, so a step made in one line carries into the next
    /// assertion.
    /// </summary>
    private static OptionManager Options => Singletone<OptionManager>.Instance;

    [Fact]
    public void OptionsStartFromTheirDefaultsThenPlayerPrefsWinAndBackSavesThem()
    {
        StartGame();
        GameOption defaults = Options.CurrentOption;
        // With no PlayerPrefs stored, the three volumes start at 0.5 and the language, resolution
        // and window indexes at 0.
        Assert.Equal((0.5f, 0.5f, 0.5f, 0, 0, 0), (defaults.BGMPoint, defaults.SoundPoint, defaults.SpeakPoint, defaults.LanguageCount, defaults.ResulutionCount, defaults.IsWindow));

        PlayerPrefs.SetFloat("BGMPoint", 0.2f);
        PlayerPrefs.SetInt("LanguageCount", 1);
        PlayerPrefs.SetInt("IsWindow", 1);
        // Stored prefs are only read at start, so the scene is rebuilt and the game restarted.
        // SoundPoint was never set and keeps its 0.5 default.
        NewScene();
        StartGame();
        GameOption loaded = Options.CurrentOption;
        // Language index 1 is the last one, so the loaded select state is Right.
        Assert.Equal((0.2f, 0.5f, 1, SelectState.Right, 1), (loaded.BGMPoint, loaded.SoundPoint, loaded.LanguageCount, loaded.LanguageSelectState, loaded.IsWindow));
        Assert.False(Screen.fullScreen);

        // FixWindow(0) brings back full screen, and the saved file is then checked for its
        // IsWindow=0 line.
        Options.FixWindow(0);
        Options.PlayerGameOptionSave();
        Assert.True(Screen.fullScreen);
        Assert.Contains("IsWindow=0", File.ReadAllLines(Application.persistentDataPath + "/PlayerPrefs.txt"));
    }

    [Fact]
    public void LanguageAndResolutionStepsStopAtTheEndsWithTheirSelectState()
    {
        StartGame();
        // Stepping left from index 0 stays at 0 and reports Left.
        Options.LeftLanguage();
        Assert.Equal((0, SelectState.Left, 10014), (Options.CurrentOption.LanguageCount, Options.CurrentOption.LanguageSelectState, Options.Language()));
        Options.RightLanguage();
        // The first right step reaches index 1, which is the end, so the second step changes
        // nothing.
        Options.RightLanguage();
        Assert.Equal((1, SelectState.Right, 10015), (Options.CurrentOption.LanguageCount, Options.CurrentOption.LanguageSelectState, Options.Language()));

        Assert.Equal(SelectState.Left, Options.CurrentOption.ResulutionSelectState);
        Options.RightResolution();
        // One right step from 1920X1080 gives 1600X900, a middle entry.
        Assert.Equal((SelectState.Middle, "1600X900"), (Options.CurrentOption.ResulutionSelectState, Options.Resolution()));
        Options.RightResolution();
        Options.RightResolution();
        // Two more steps stop at the last entry, 1280X720, and the screen size follows it.
        Assert.Equal((SelectState.Right, "1280X720"), (Options.CurrentOption.ResulutionSelectState, Options.Resolution()));
        Assert.Equal((1280, 720), (Screen.width, Screen.height));
        Options.LeftResolution();
        Options.LeftResolution();
        Options.LeftResolution();
        Assert.Equal((SelectState.Left, "1920X1080"), (Options.CurrentOption.ResulutionSelectState, Options.Resolution()));

        // A stored index of 3 is loaded, and one right step from it shows 1600X900, the same
        // result as one step from the first entry.
        PlayerPrefs.SetInt("ResulutionCount", 3);
        NewScene();
        StartGame();
        Options.RightResolution();
        Assert.Equal("1600X900", Options.Resolution());
    }

    [Fact]
    public void SwitchingLanguageRefreshesKeyedLabelsAndLeavesLiteralText()
    {
        StartGame();
        Options.RightLanguage();
        // Step is keyed to a text ID and follows the language, while LevelName holds literal text
        // and keeps "1".
        Assert.Equal(" Steps", TextAt("UIRoot/PageLevel/BattlePageView/Step"));
        Assert.Equal("1", TextAt("UIRoot/PageLevel/BattlePageView/LevelName"));
        Options.LeftLanguage();
        Assert.Equal("步数", TextAt("UIRoot/PageLevel/BattlePageView/Step"));
        Assert.Equal("1", TextAt("UIRoot/PageLevel/BattlePageView/LevelName"));
    }

    [Fact]
    public void EnglishTextsKeepTheWholeLineAndChineseOnlyTheFirstWord()
    {
        // The temporary folder is empty, so Init sees only the two tables written next.
        Application.streamingAssetsPath = Directory.CreateTempSubdirectory().FullName;
        WriteTable("local_Cn", "ID Text", "7 你好 世界");
        WriteTable("local_En", "ID Text", "7 Hello\tbig world");
        Options.Init();
        // From the Chinese table only the first whitespace-separated word after the ID is kept.
        Assert.Equal("你好", LocalizationManager.Instance.GetText(7));
        Options.RightLanguage();
        // From the English table the rest of the line is kept with its leading space, and the tab
        // becomes a space.
        Assert.Equal(" Hello big world", LocalizationManager.Instance.GetText(7));
        // An ID not in the table gives an empty string.
        Assert.Equal("", LocalizationManager.Instance.GetText(8));
    }

    [Fact]
    public void TypewriterShowsOneMoreCharacterEachStepAndCallsBackOnce()
    {
        StartGame();
        int calls = 0;
        string path = "UIRoot/PageLevel/BattlePageView/LevelName";
        Find(path).GetComponent<Label>().Typewriter(10001, () => calls++);
        // The first entry is the text right after Typewriter starts, and later entries are added
        // only when the text changes.
        var shown = new System.Collections.Generic.List<string> { TextAt(path) };
        // 100 frames lets the two-character text finish, so a second callback would be counted if
        // one happened.
        for (int frame = 0; frame < 100; frame++)
        {
            Player.Frame();
            if (shown[shown.Count - 1] != TextAt(path))
            {
                shown.Add(TextAt(path));
            }
        }
        // The text grows from empty by one character per step.
        Assert.Equal(new[] { "", "步", "步数" }, shown);
        Assert.Equal(1, calls);
    }
}
