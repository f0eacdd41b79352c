/*
 * A button that sends clicks to one replaceable listener and drives optional highlight images and
 * sounds from pointer events. Awake finds optional SelectImage and ClickImage children and hides
 * them. A press shows the click image and plays a sound, and a click invokes the listener and
 * hides it. Entering or selecting shows the select image, and exit or disable hides it.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class DSGameButton : DSBaseButton
{
    public DSonClick dSonClick { get; set; }
    public Image SelectImage;
    public Image ClickImage;

    private DSGameButton()
    {
        // Created in the constructor so the event exists before AddEvent or a click can reach it.
        dSonClick = new DSonClick();
    }

    /// <summary>
    /// 添加方法
    /// </summary>
    public void AddEvent(UnityAction call)
    {
        // Clearing first makes each call replace the handler, so a page that rebinds on every open
        // still fires once per click.
        dSonClick.RemoveAllListeners();
        dSonClick.AddListener(call);
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // Hiding the click image on enable clears a pressed look left over if the object was
        // disabled mid-press.
        if (ClickImage != null)
        {
            ClickImage.gameObject.SetActive(false);
        }
    }

    protected override void Awake()
    {
        base.Awake();
        var SelectImageTra = gameObject.transform.Find("SelectImage");
        if (SelectImageTra != null)
        {
            SelectImage = SelectImageTra.GetComponent<Image>();
            SelectImageTra.gameObject.SetActive(false);
        }
        var ClickImageTra = gameObject.transform.Find("ClickImage");
        if (ClickImageTra != null)
        {
            ClickImage = ClickImageTra.GetComponent<Image>();
            ClickImage.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 点击
    /// </summary>
    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);
        dSonClick.Invoke();
        if (ClickImage != null)
        {
            ClickImage.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 进入
    /// </summary>
    public override void OnPointerEnter(PointerEventData eventData)
    {
        base.OnPointerEnter(eventData);
        if (SelectImage != null)
        {
            SelectImage.gameObject.SetActive(true);
        }
        // The hover sound is tied to pointer entry only; OnSelect shows the highlight without a
        // sound.
        Singletone<AudioManager>.Instance.PlaySound(AudioType.HoverButton);
    }
    /// <summary>
    /// 悬浮
    /// </summary>
    public override void OnSelect(BaseEventData eventData)
    {
        base.OnSelect(eventData);
        if (SelectImage != null)
        {
            SelectImage.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 离开
    /// </summary>
    public override void OnPointerExit(PointerEventData eventData)
    {
        base.OnPointerExit(eventData);
        if (SelectImage != null)
        {
            SelectImage.gameObject.SetActive(false);
        }
        // Both images are hidden here, so dragging off a held button drops the pressed look as
        // well as the highlight.
        if (ClickImage != null)
        {
            ClickImage.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 抬起
    /// </summary>
    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        Singletone<AudioManager>.Instance.PlaySound(AudioType.UpButton);
    }
    /// <summary>
    /// 按住
    /// </summary>
    public override void OnPointerDown(PointerEventData eventData)
    {

        base.OnPointerDown(eventData);
        Singletone<AudioManager>.Instance.PlaySound(AudioType.DownButton);
        if (ClickImage != null)
        {
            ClickImage.gameObject.SetActive(true);
        }
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        if (SelectImage != null)
        {
            SelectImage.gameObject.SetActive(false);
        }
    }
}
public class DSonClick : Button.ButtonClickedEvent
{

}
