/*
 * Settings page: binds the language and resolution arrows, the window toggle and Back to
 * OptionManager, and on each refresh redraws the values, the arrows and the window check from
 * OptionManager.CurrentOption. The page that opens it passes its own name, which Back reopens
 * after saving the options and ending option handling.
 */
using UnityEngine;

/// <summary>
/// 设置界面：steps the language and resolution, toggles the window mode, and on Back saves the
/// options and returns to the page it was opened from.
/// </summary>
public class SettingPageView : PageViewBase
{
    private DSGameButton LanguageLeftBtn;
    private DSGameButton LanguageRightBtn;
    private DSGameButton ResolutionLeftBtn;
    private DSGameButton ResolutionRightBtn;
    private DSGameButton WindowBtn;
    private DSGameButton BackBtn;
    private Label LanguageLabel;
    private Label ResolutionLabel;
    private GameObject WindowCheck;
    private string BackPageName;

    public override void Init(params object[] option)
    {
        base.Init(option);
        // Each path must exist in the page prefab; a missing child leaves Find returning null, so
        // GetComponent throws before any button is bound.
        LanguageLeftBtn = transform.Find("Language/LeftBtn").GetComponent<DSGameButton>();
        LanguageRightBtn = transform.Find("Language/RightBtn").GetComponent<DSGameButton>();
        LanguageLabel = transform.Find("Language/Value").GetComponent<Label>();
        ResolutionLeftBtn = transform.Find("Resolution/LeftBtn").GetComponent<DSGameButton>();
        ResolutionRightBtn = transform.Find("Resolution/RightBtn").GetComponent<DSGameButton>();
        ResolutionLabel = transform.Find("Resolution/Value").GetComponent<Label>();
        WindowBtn = transform.Find("WindowBtn").GetComponent<DSGameButton>();
        WindowCheck = transform.Find("WindowBtn/Check").gameObject;
        BackBtn = transform.Find("BackBtn").GetComponent<DSGameButton>();
        LanguageLeftBtn.AddEvent(() => { Singletone<OptionManager>.Instance.LeftLanguage(); });
        LanguageRightBtn.AddEvent(() => { Singletone<OptionManager>.Instance.RightLanguage(); });
        ResolutionLeftBtn.AddEvent(() => { Singletone<OptionManager>.Instance.LeftResolution(); });
        ResolutionRightBtn.AddEvent(() => { Singletone<OptionManager>.Instance.RightResolution(); });
        WindowBtn.AddEvent(() =>
        {
            // IsWindow 0 becomes 1 and any other value becomes 0; the refresh then shows or hides
            // the check to match.
            Singletone<OptionManager>.Instance.FixWindow(Singletone<OptionManager>.Instance.CurrentOption.IsWindow == 0 ? 1 : 0);
            OnRefreshUI();
        });
        BackBtn.AddEvent(() =>
        {
            // Saving comes before EndOptionHandle, and the back page opens with a null control, so
            // it reuses the control it was last opened with.
            Singletone<OptionManager>.Instance.PlayerGameOptionSave();
            Singletone<OptionManager>.Instance.EndOptionHandle();
            Singletone<UIManager>.Instance.OpenPage(BackPageName, null);
        });
        // With IsAnyPage false, Escape does not open the options over the settings page itself.
        IsAnyPage = false;
    }

    /// <summary>
    /// The page that opens the settings sends its own name; the option steps send nothing.
    /// An arrow hides at its end of the list.
    /// </summary>
    protected override void OnRefreshUI(params object[] option)
    {
        base.OnRefreshUI(option);
        // The window toggle refreshes with no options, so BackPageName keeps the name recorded
        // when the settings opened.
        if (option.Length > 0)
        {
            BackPageName = (string)option[0];
        }
        GameOption gameOption = Singletone<OptionManager>.Instance.CurrentOption;
        // Middle shows both arrows; Left hides only the left one and Right only the right one.
        LanguageLeftBtn.gameObject.SetActive(gameOption.LanguageSelectState != SelectState.Left);
        LanguageRightBtn.gameObject.SetActive(gameOption.LanguageSelectState != SelectState.Right);
        ResolutionLeftBtn.gameObject.SetActive(gameOption.ResulutionSelectState != SelectState.Left);
        ResolutionRightBtn.gameObject.SetActive(gameOption.ResulutionSelectState != SelectState.Right);
        LanguageLabel.Key = Singletone<OptionManager>.Instance.Language();
        ResolutionLabel.LabelText = Singletone<OptionManager>.Instance.Resolution();
        WindowCheck.SetActive(gameOption.IsWindow == 1);
    }
}
