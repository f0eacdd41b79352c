/*
 * Opens and closes a page with no animation: the overlay is made transparent and the page is shown
 * and opened. Its type name is broadcast with the options, both enter hooks run, and the callback
 * fires at once.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;


public class NoAnimationPageControl : PageControlBase
{
    public override void Open(Action OpenAction, params object[] options)
    {
        Singletone<UIManager>.Instance.EffectImage.color = new Color(0, 0, 0, 0f);
        PageViewBase.gameObject.SetActive(true);
        PageViewBase.OpenPage();
        EventManager.SendEvent(PageViewBase.GetType().Name, options);
        PageViewBase.OnEnterAnimationStart();
        PageViewBase.OnEnterAnimationComplete();
        OpenAction?.Invoke();
    }
    public override void Close(Action CloseAction)
    {
        if (PageViewBase != null)
        {
            PageViewBase.OnExitAnimationStart();
            PageViewBase.OnExitAniamtionComplete();
            PageViewBase.ClosePage();
            PageViewBase.gameObject.SetActive(false);
        }
        CloseAction?.Invoke();
    }
}
