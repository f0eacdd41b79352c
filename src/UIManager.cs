using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The layers pages open on, in drawing order; each shows one page at a time.
/// </summary>
public enum UILayer
{
    PageLevel,
    MessageLevel,
}

/// <summary>
/// A loaded page: its name, its view and the control it was last opened with.
/// </summary>
public class PageData
{
    public string PageName;
    public PageViewBase PageViewBase;
    public PageControlBase PageControl;
}

/// <summary>
/// The page shown on each layer; CurrentPageData is the one on the page layer.
/// </summary>
public class WindowBase
{
    public Dictionary<UILayer, PageData> LayerPageDic = new Dictionary<UILayer, PageData>();

    public PageData CurrentPageData
    {
        get
        {
            PageData pageData;
            LayerPageDic.TryGetValue(UILayer.PageLevel, out pageData);
            return pageData;
        }
    }
}

/// <summary>
/// 界面管理器。Pages load from their prefab once, under the UI root's layer objects; the full-screen
/// EffectImage lies between the pages and the messages.
/// </summary>
public class UIManager : Singletone<UIManager>
{
    public WindowBase m_WindowBase;

    public Image EffectImage;

    public bool IsMessageing;

    private Dictionary<UILayer, Transform> LayerTransDic = new Dictionary<UILayer, Transform>();

    private Dictionary<string, PageData> PageDataDic = new Dictionary<string, PageData>();

    public void Init()
    {
        m_WindowBase = new WindowBase();
        Transform UIRoot = new GameObject("UIRoot").transform;
        LayerTransDic.Add(UILayer.PageLevel, CreateUIObject("PageLevel", UIRoot));
        EffectImage = CreateUIObject("EffectImage", UIRoot).gameObject.AddComponent<Image>();
        EffectImage.color = new Color(0, 0, 0, 0);
        LayerTransDic.Add(UILayer.MessageLevel, CreateUIObject("MessageLevel", UIRoot));
    }

    private Transform CreateUIObject(string Name, Transform Parent)
    {
        Transform trans = new GameObject(Name).transform;
        trans.SetParent(Parent);
        return trans;
    }

    /// <summary>
    /// Closes the page shown and opens PageName with its control; a null control opens it with the
    /// control it was last opened with. The options reach the page's refresh event.
    /// </summary>
    public void OpenPage(string PageName, PageControlBase PageControl, params object[] options)
    {
        ShowPage(UILayer.PageLevel, PageName, PageControl, options);
    }

    private void ShowPage(UILayer Layer, string PageName, PageControlBase PageControl, params object[] options)
    {
        PageData current;
        if (m_WindowBase.LayerPageDic.TryGetValue(Layer, out current))
        {
            current.PageControl.Close(null);
        }
        PageData pageData;
        if (!PageDataDic.TryGetValue(PageName, out pageData))
        {
            GameObject page = UnityEngine.Object.Instantiate(ResourceLoadManager.Instance.ResourceLoadPage(PageName), LayerTransDic[Layer]);
            pageData = new PageData { PageName = PageName, PageViewBase = page.GetComponent<PageViewBase>() };
            pageData.PageViewBase.Init();
            PageDataDic.Add(PageName, pageData);
        }
        if (PageControl != null)
        {
            PageControl.InitPageControl(pageData.PageViewBase);
            pageData.PageControl = PageControl;
        }
        m_WindowBase.LayerPageDic[Layer] = pageData;
        pageData.PageControl.Open(null, options);
    }

    /// <summary>
    /// Opens a message box on the message layer; while one is showing, another is not opened.
    /// </summary>
    public void OpenMessageBox(MessageBoxType _MessageBoxType, int TitleID, int ContentID, Action OKAction = null, Action CancelAction = null)
    {
        if (IsMessageing)
        {
            return;
        }
        IsMessageing = true;
        MessagePageControl messagePageControl = new MessagePageControl();
        ShowPage(UILayer.MessageLevel, "MessagePageView", messagePageControl);
        messagePageControl.OpenMessageBox(_MessageBoxType, TitleID, ContentID, OKAction, CancelAction);
    }

    /// <summary>
    /// Closes the page shown on that layer and removes it; it loads afresh when opened again.
    /// </summary>
    public void DestoryWindowForName(UILayer Layer)
    {
        PageData pageData;
        if (m_WindowBase.LayerPageDic.TryGetValue(Layer, out pageData))
        {
            m_WindowBase.LayerPageDic.Remove(Layer);
            PageDataDic.Remove(pageData.PageName);
            pageData.PageControl.Close(null);
            UnityEngine.Object.Destroy(pageData.PageViewBase.gameObject);
        }
    }

    /// <summary>
    /// Starts the option handling and opens the settings page, which returns to PageName.
    /// </summary>
    public void OptionPage(string PageName)
    {
        Singletone<OptionManager>.Instance.StartOptionProgress();
        OpenPage("SettingPageView", new NoAnimationPageControl(), PageName);
    }
}
