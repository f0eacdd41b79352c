/*
 * A start button that works like a highlight button with a third, resting image. Awake finds
 * optional SelectImage, ClickImage and StaticImage children. The resting image is hidden when the
 * button is hovered, selected or pressed, and shown again on exit and disable. Clicks go to one
 * replaceable listener, and hover, press and release play sounds.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class StartGameButton : DSBaseButton
{
    public DSStartClick dSonClick { get; set; }
    public Image SelectImage;
    public Image ClickImage;
    private Image StaticImage;
    private StartGameButton()
    {
        dSonClick = new DSStartClick();
    }

    /// <summary>
    /// 添加方法
    /// </summary>
    public void AddEvent(UnityAction call)
    {
        // Clearing first makes each call replace the handler rather than add another.
        dSonClick.RemoveAllListeners();
        dSonClick.AddListener(call);
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // Hiding the click image on enable clears a pressed look left from being disabled
        // mid-press.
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
            // The select and click images start hidden, while the static image keeps its scene
            // state.
            SelectImageTra.gameObject.SetActive(false);
        }
        var ClickImageTra = gameObject.transform.Find("ClickImage");
        if (ClickImageTra != null)
        {
            ClickImage = ClickImageTra.GetComponent<Image>();
            ClickImage.gameObject.SetActive(false);
        }

        var StaticImageTra = gameObject.transform.Find("StaticImage");
        if (StaticImageTra != null)
        {
            StaticImage = StaticImageTra.GetComponent<Image>();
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
            // The resting image is swapped out only when a select image exists, so without one the
            // button keeps its resting look on hover.
            StaticImage.gameObject.SetActive(false);
        }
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
            StaticImage.gameObject.SetActive(false);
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
        if (ClickImage != null)
        {
            ClickImage.gameObject.SetActive(false);
        }
        // Exit restores the resting image and hides both others, so dragging off a held button
        // returns it to rest.
        StaticImage.gameObject.SetActive(true);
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
        // Pressing hides the resting image whether or not a click image exists.
        StaticImage.gameObject.SetActive(false);
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        if (SelectImage != null)
        {
            SelectImage.gameObject.SetActive(false);
        }
        // Disable brings the resting image back, so the button appears at rest when it is enabled
        // again.
        StaticImage.gameObject.SetActive(true);
    }
}
public class DSStartClick : Button.ButtonClickedEvent
{

}
