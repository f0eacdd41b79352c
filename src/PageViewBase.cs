using UnityEngine;

/// <summary>
/// 页面基类。Init registers OnRefreshUI for the event named by the page's own type name, which the
/// page controls send on opening.
/// </summary>
public class PageViewBase : MonoBehaviour
{
    /// <summary>
    /// Whether Escape may open the options over this page.
    /// </summary>
    public bool IsAnyPage = true;

    public virtual void Init(params object[] option)
    {
        EventManager.RegisterEvent(GetType().Name, OnRefreshUI);
    }

    public virtual void OpenPage()
    {
    }

    public virtual void ClosePage()
    {
    }

    protected virtual void OnRefreshUI(params object[] option)
    {
    }

    public virtual void OnEnterAnimationStart()
    {
    }

    public virtual void OnEnterAnimationComplete()
    {
    }

    public virtual void OnExitAnimationStart()
    {
    }

    public virtual void OnExitAniamtionComplete()
    {
    }

    private void OnDestroy()
    {
        EventManager.UnRgisterEvent(GetType().Name, OnRefreshUI);
    }
}
