using UnityEngine.UI;

/// <summary>
/// 按钮基类：CurrentPVB is the page the button belongs to.
/// </summary>
public class DSBaseButton : Button
{
    public PageViewBase CurrentPVB;

    /// <summary>
    /// Whether the button's page is the page shown.
    /// </summary>
    public bool IsActivityPage()
    {
        PageData pageData = Singletone<UIManager>.Instance.m_WindowBase?.CurrentPageData;
        return pageData != null && CurrentPVB == pageData.PageViewBase;
    }
}
