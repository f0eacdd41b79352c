/*
 * Fetches the Animator of the object given to Init and keeps it; the name list stays empty and the
 * two other methods have empty bodies.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 事件CG动画类。
/// </summary>
public class TalkEventAnimator
{
    private Animator Animator;

    private List<string> AnimationName = new List<string>();
    public void Init(GameObject TalkAnimatorObj)
    {
        Animator = TalkAnimatorObj.GetComponent<Animator>();
    }

    public void InitAnimationList()
    {
    }

    public void PlayTalkAnimation()
    {

    }
}
