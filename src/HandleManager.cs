/*
 * Routes keyboard input to UI controls each time HandleGameController is called. Escape opens the
 * option page for the current page, and Space presses registered buttons. Buttons join and leave
 * through AddHandle and RemoveHandle, and Space is ignored while OptionManager reports an option
 * flow in progress.
 */
using System.Collections.Generic;
using UnityEngine;

public class HandleManager : Singletone<HandleManager>
{
    List<DSBaseButton> GameButton = new List<DSBaseButton>();

    public void Init()
    {

    }

    /// <summary>
    /// 添加手柄组件
    /// </summary>
    public void AddHandle(DSBaseButton button)
    {
        GameButton.Add(button);
    }

    /// <summary>
    /// 移除手柄控制组件
    /// </summary>
    /// <param name="button"></param>
    public void RemoveHandle(DSBaseButton button)
    {
        GameButton.Remove(button);
    }


    /// <summary>
    /// 处理手柄响应
    /// </summary>
    public void HandleGameController()
    {
        KeyController();

        ButtonController();
    }

    /// <summary>
    /// 按钮控制操作
    /// </summary>
    private void ButtonController()
    {
        if (!Singletone<OptionManager>.Instance.IsOpting)
        {
            for (int i = 0; i < GameButton.Count; i++)
            {
                // The key state is the same for every button within one frame, so a single Space
                // press reaches each registered button on an active page.
                if (Input.GetKeyDown(KeyCode.Space))
                {
                    if (GameButton[i].IsActivityPage())
                    {
                        if (GameButton[i] is AddFightDSButton)
                        {
                            // null stands in for the pointer event data, so the button overrides
                            // must not read it.
                            GameButton[i].OnPointerDown(null);
                        }

                        if (GameButton[i] is LangClickDSButton)
                        {
                            GameButton[i].OnPointerDown(null);
                        }

                        if (GameButton[i] is FightDSButton)
                        {
                            GameButton[i].OnPointerDown(null);
                        }
                    }
                }
                else if (Input.GetKeyUp(KeyCode.Space))
                {
                    // Only the language button gets a release, so it is the only type here that
                    // sees both down and up.
                    if (GameButton[i] is LangClickDSButton && GameButton[i].IsActivityPage())
                    {
                        GameButton[i].OnPointerUp(null);
                    }
                }
            }
        }
    }

    private void KeyController()
    {
        // Each link in the chain is checked, so Escape does nothing until the UI manager has a
        // window and a current page.
        if (Singletone<UIManager>.Instance != null
          && Singletone<UIManager>.Instance.m_WindowBase != null
          && Singletone<UIManager>.Instance.m_WindowBase.CurrentPageData != null)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (Singletone<UIManager>.Instance.m_WindowBase.CurrentPageData.PageViewBase.IsAnyPage == true
                 && !Singletone<UIManager>.Instance.IsMessageing)
                {
                    // Escape opens options only on pages flagged IsAnyPage, and only while no
                    // message is shown.
                    Singletone<UIManager>.Instance.OptionPage(Singletone<UIManager>.Instance.m_WindowBase.CurrentPageData.PageName);
                }
            }
        }
    }
}
