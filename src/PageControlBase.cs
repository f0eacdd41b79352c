using System;

/// <summary>
/// 页面控制基类：shows and hides its page; the animated controls override Open and Close.
/// </summary>
public class PageControlBase
{
    public PageViewBase PageViewBase;

    public virtual void InitPageControl(PageViewBase pageViewBase)
    {
        PageViewBase = pageViewBase;
    }

    public virtual void Open(Action OpenAction, params object[] options)
    {
        PageViewBase.gameObject.SetActive(true);
        PageViewBase.OpenPage();
        OpenAction?.Invoke();
    }

    public virtual void Close(Action CloseAction)
    {
        PageViewBase.ClosePage();
        PageViewBase.gameObject.SetActive(false);
        CloseAction?.Invoke();
    }
}
