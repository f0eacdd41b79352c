using UnityEngine.EventSystems;

/// <summary>
/// Charge button pressed by Space through HandleManager: each press raises onClick.
/// </summary>
public class AddFightDSButton : DSBaseButton
{
    /// <summary>
    /// 按住。A null eventData comes from the keyboard and skips the base handler.
    /// </summary>
    public override void OnPointerDown(PointerEventData eventData)
    {
        if (eventData != null)
        {
            base.OnPointerDown(eventData);
        }
        onClick.Invoke();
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
}
