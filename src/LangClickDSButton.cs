/*
 * A hold-to-fire button: while it is pressed, the charge grows by Time.deltaTime × Speed each
 * frame. Once the charge passes 1, the listener fires, the charge resets and a sound plays.
 * Releasing, leaving or a click stops the hold, and the charge then drains at one unit per second.
 * The fill image mirrors the charge.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
public class LangClickDSButton : DSBaseButton
{
    public LCDSonClick LCdSonClick { get; set; }

    private LangClickDSButton()
    {
        LCdSonClick = new LCDSonClick();
    }

    /// <summary>
    /// 添加方法
    /// </summary>
    public void AddEvent(UnityAction call, PageViewBase pageViewBase)
    {
        // Binding resets Speed to 1, so a hold fires after just over one second of frame time.
        Speed = 1;
        StartClick = false;
        charge = 0;
        LCdSonClick.RemoveAllListeners();
        LCdSonClick.AddListener(call);
        CurrentPVB = pageViewBase;
    }

    private Image ButtonImage;
    private bool StartClick;
    float charge;
    protected override void Awake()
    {
        base.Awake();
        ButtonImage = transform.Find("ButtonImage").GetComponent<Image>();
    }
    public float Speed = 1;
    /// <summary>
    /// 点击
    /// </summary>
    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);
        StartClick = false;
    }
    /// <summary>
    /// 按住
    /// </summary>
    public override void OnPointerDown(PointerEventData eventData)
    {
        if (eventData != null)
        {
            base.OnPointerDown(eventData);
        }
        // The hold starts even when eventData is null; only the base handling depends on it.
        StartClick = true;
    }
    /// <summary>
    /// 抬起
    /// </summary>
    public override void OnPointerUp(PointerEventData eventData)
    {
        if (eventData!=null)
        {
            base.OnPointerUp(eventData);
        }
        StartClick = false;
    }
    /// <summary>
    /// 离开
    /// </summary>
    public override void OnPointerExit(PointerEventData eventData)
    {
        base.OnPointerExit(eventData);
        StartClick = false;
    }


    protected override void OnEnable()
    {
        base.OnEnable();
        Singletone<HandleManager>.Instance.AddHandle(this);
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        Singletone<HandleManager>.Instance.RemoveHandle(this);
    }
    private void Update()
    {
        if (StartClick)
        {
            charge += Time.deltaTime * Speed;
            if (charge > 1)
            {
                LCdSonClick.Invoke();
                charge = 0;
                // Clearing the hold after firing means keeping the pointer down fires only once,
                // and a new press is needed to charge again.
                StartClick = false;
                Singletone<AudioManager>.Instance.PlaySound(AudioType.PowerFull);
            }
        }
        else if(charge>0)
        {
            // Draining only when not held lets a released hold at 0.6 shrink back to empty in
            // about 0.6 seconds.
            charge = charge - Time.deltaTime;
        }
        if (ButtonImage!=null)
        {
            ButtonImage.fillAmount = charge;
        }
    }
}
public class LCDSonClick : Button.ButtonClickedEvent
{

}
