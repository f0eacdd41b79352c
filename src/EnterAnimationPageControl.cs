/*
 * Opens a page behind an opaque black overlay, then fades the overlay to transparent over 0.5
 * seconds and calls the open callback only when the fade completes. The enter hooks run at once,
 * the page's type name is broadcast with the options, and closing happens without animation.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;


public class EnterAnimationPageControl : PageControlBase
{
    public override void Open(Action OpenAction, params object[] options)
    {
        Singletone<UIManager>.Instance.EffectImage.color = new Color(0, 0, 0, 1f);
        PageViewBase.gameObject.SetActive(true);
        PageViewBase.OpenPage();
        PageViewBase.OnEnterAnimationStart();
        PageViewBase.OnEnterAnimationComplete();
        EventManager.SendEvent(PageViewBase.GetType().Name, options);
        Singletone<UIManager>.Instance.EffectImage.DOColor(new Color(0, 0, 0, 0), 0.5f).OnComplete(() =>
        {
            OpenAction?.Invoke();
        });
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
