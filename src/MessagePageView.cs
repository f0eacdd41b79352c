/*
 * A message box with either one middle button that runs Ok or a left/right pair that runs Ok and
 * Cancel, plus labels set by text key. AddEevnet picks the visible buttons and stores the
 * callbacks, and OpenMessage binds the clicks. ClosePage removes those bindings and clears
 * UIManager's messaging flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MessagePageView : PageViewBase
{
    private Label Tittle;
    private Label Content;
    private DSGameButton LeftBtn;
    private DSGameButton RightBtn;
    private DSGameButton MiddleBtn;
    private Action Ok;
    private Action Cancel;
    List<DSGameButton> MessageBtnList = new List<DSGameButton>();
    public override void Init(params object[] option)
    {
        base.Init(option);
        LeftBtn = transform.Find("LeftBtn").GetComponent<DSGameButton>();
        RightBtn = transform.Find("RightBtn").GetComponent<DSGameButton>();
        MiddleBtn = transform.Find("MiddleBtn").GetComponent<DSGameButton>();
        MessageBtnList.Add(LeftBtn);
        MessageBtnList.Add(RightBtn);
        MessageBtnList.Add(MiddleBtn);
        Tittle = transform.Find("MegTittle").GetComponent<Label>();
        Content = transform.Find("MegContent").GetComponent<Label>();
        // All three buttons start hidden; AddEevnet shows only the ones for the chosen type.
        MiddleBtn.gameObject.SetActive(false);
        LeftBtn.gameObject.SetActive(false);
        RightBtn.gameObject.SetActive(false);
        IsAnyPage = false;
    }
    public void AddEevnet(MessageBoxType _MessageBoxType, int TitleID, int ContentID, Action OKAction = null, Action CancelAction = null)
    {
        switch (_MessageBoxType)
        {
            case MessageBoxType.Single:
                // Callbacks are combined into the delegates with +=, and a null argument adds
                // nothing. An unknown type shows no buttons but still sets both labels.
                Ok += OKAction;
                MiddleBtn.gameObject.SetActive(true);
                break;
            case MessageBoxType.Double:
                LeftBtn.gameObject.SetActive(true);
                RightBtn.gameObject.SetActive(true);
                Ok += OKAction;
                Cancel += CancelAction;
                break;
            default:
                break;
        }
        Tittle.Key = TitleID;
        Content.Key = ContentID;
    }
    public void OpenMessage()
    {


        // Each handler reads Ok or Cancel when clicked, not when bound, and destroys the message
        // window before running it.
        LeftBtn.onClick.AddListener(() => {
            Singletone<UIManager>.Instance.DestoryWindowForName(UILayer.MessageLevel);
            Ok?.Invoke();
        });
        RightBtn.onClick.AddListener(() => {
            Singletone<UIManager>.Instance.DestoryWindowForName(UILayer.MessageLevel);
            Cancel?.Invoke();
        });
        MiddleBtn.onClick.AddListener(() => {
            Singletone<UIManager>.Instance.DestoryWindowForName(UILayer.MessageLevel);
            Ok?.Invoke();
        });
    }
    public override void ClosePage()
    {
        base.ClosePage();
        // Removing these listeners on close keeps the next OpenMessage from adding a second copy
        // of each handler.
        for(int i=0;i< MessageBtnList.Count;i++) 
        {
            MessageBtnList[i].onClick.RemoveAllListeners();
        }
        Singletone<UIManager>.Instance.IsMessageing = false;
    }
}
