/*
 * Opens the message box: InitPageControl keeps the view as a MessagePageView, and OpenMessageBox
 * passes the type, keys and callbacks to it, then binds its buttons. InitPageControl must run
 * first.
 */
using DG.Tweening;
using System;
using UnityEngine;

public enum MessageBoxType
{
    Single,
    Double,
}
public class MessagePageControl : PageControlBase
{
    private MessagePageView M_MessagePageView;
    public override void InitPageControl(PageViewBase pageViewBase)
    {
        base.InitPageControl(pageViewBase);
        M_MessagePageView = (MessagePageView)pageViewBase;
    }

    public void OpenMessageBox(MessageBoxType _MessageBoxType, int TitleID, int ContentID, Action OKAction = null, Action CancelAction = null)
    {
        M_MessagePageView.AddEevnet(_MessageBoxType, TitleID, ContentID, OKAction, CancelAction);
        M_MessagePageView.OpenMessage();
    }

}
