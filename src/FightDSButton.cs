/*
 * A tap-to-charge button: each press adds 0.1 × Speed to a charge that drains by one per second.
 * When the charge passes 1, the listener fires, the charge resets and a sound plays. The fill
 * image mirrors the charge, and the button registers with HandleManager while it is enabled.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
public class FightDSButton : DSBaseButton
{
    public FDSonClick LCdSonClick { get; set; }

    private FightDSButton()
    {
        LCdSonClick = new FDSonClick();
    }

    /// <summary>
    /// 添加方法
    /// </summary>
    public void AddEvent(UnityAction call, PageViewBase pageViewBase)
    {
        // Binding resets Speed to 3 and the charge to 0, replacing any inspector value. At Speed 3
        // each press adds 0.3, so, ignoring drain, four quick presses reach 1.2 and fire, while
        // three reach only 0.9.
        Speed = 3;
        charge = 0;
        LCdSonClick.RemoveAllListeners();
        LCdSonClick.AddListener(call);
        CurrentPVB = pageViewBase;
    }
    private Image ButtonImage;
    protected override void Awake()
    {
        base.Awake();
        ButtonImage = transform.Find("ButtonImage").GetComponent<Image>();
    }
    public float Speed = 3;
    /// <summary>
    /// 点击
    /// </summary>
    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);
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
        // The charge is added even when eventData is null; only the base handling needs it.
        charge += 0.1f * Speed;
    }
    /// <summary>
    /// 抬起
    /// </summary>
    public override void OnPointerUp(PointerEventData eventData)
    {
        if (eventData != null)
        {
            base.OnPointerUp(eventData);
        }
    }
    /// <summary>
    /// 离开
    /// </summary>
    public override void OnPointerExit(PointerEventData eventData)
    {
        base.OnPointerExit(eventData);
    }
    float charge;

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
        // The threshold is checked before draining, and the fill is written last, so the frame
        // that fires shows an empty bar.
        if (charge > 1)
        {
            LCdSonClick.Invoke();
            charge = 0;
            Singletone<AudioManager>.Instance.PlaySound(AudioType.PowerFull);
        }
        if (charge > 0)
        {
            charge -= Time.deltaTime;
        }
        if (ButtonImage != null)
        {
            ButtonImage.fillAmount = charge;
        }
    }
}
public class FDSonClick : Button.ButtonClickedEvent
{

}
