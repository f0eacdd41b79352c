/*
 * Drives a UI Text that shows either the localized string for ID or a literal string. It refreshes
 * itself when Label_Event is sent after a language switch, and it can reveal localized text one
 * character at a time from Update. SetText is the single place that writes the resolved string,
 * and it also caches the Text component that the typewriter writes to.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class Label : MonoBehaviour
{
    [SerializeField]
    public int ID;
    private bool IsUseKey = true;
    private string m_Text;
    private Text text;
    private Coroutine coroutine;

    public void OnValidate()
    {
        // Runs in the editor too, so changing ID in the inspector re-resolves the text at once.
        Key = ID;
    }

    public int Key
    {
        get
        {
            return ID;
        }
        set
        {
           
            ID = value; 
            SetText();
           
        }
    }

    public string LabelText
    {
        get
        {
            return m_Text;
        }
        set
        {
            m_Text = value;
            // Once a literal is set, the label stays in literal mode: later Key changes update ID,
            // but SetText keeps showing m_Text.
            IsUseKey = false;
            SetText();
        }
    }



    private void Awake()
    {
        SetText();

        // Registered in Awake and removed in OnDestroy with the same method, so a destroyed label
        // no longer receives refreshes.
        EventManager.RegisterEvent(EventTypeName.Label_Event, RefreshLabel);
    }

    private void OnDestroy()
    {
        EventManager.UnRgisterEvent(EventTypeName.Label_Event, RefreshLabel);
    }

    private void SetText()
    {
        text = GetComponent<Text>();
        if (LocalizationManager.Instance != null && text != null)
        {
            if (IsUseKey)
            {
                text.text = LocalizationManager.Instance.GetText(ID);
            }
            else
            {
                text.text = m_Text;
            }
        }
    }

    /// <summary>
    /// 终止对话
    /// </summary>
    public void Stop()
    {
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
        }

        // Halts the Update-driven reveal and leaves the partial text in place; the completion
        // callback is not called.
        isTypewriter = false;
    }

    public void Typewriter(int ContentID , System.Action CompeletCallBack)
    {
        var contentS = LocalizationManager.Instance.GetText(ContentID);
        // Relies on text having been cached by an earlier SetText call.
        Debug.Log(text.text);
        SetUpContentTypewriter(0.2f, contentS, CompeletCallBack);
    }

    private IEnumerator SetContentTypewriter(float time, string contentS, System.Action CompeletCallBack)
    {
        int point = 0;

        // Shows prefixes of length 0 through Length, so a string of n characters takes n + 1 waits
        // before the callback runs.
        while (point <= contentS.Length)
        {
            text.text = contentS.Substring(0, point);
            yield return new WaitForSeconds(time);
            point++;
        }
       

        if (CompeletCallBack != null)
        {
            CompeletCallBack();
        }
    }

    float dtime = 0.2f;
    float duringTime;
    private string contentS;
    private System.Action CompeletCallBack;
    private int point;
    bool isTypewriter;

    private void SetUpContentTypewriter(float time, string m_contentS, System.Action m_CompeletCallBack)
    {
        dtime = time;
        contentS = m_contentS;
        CompeletCallBack = m_CompeletCallBack;
        isTypewriter = true;
        point = 0;
        text.text = "";
    }

    void Update()
    {
        if (isTypewriter)
        {
            if (point <= contentS.Length)
            {
                // Reveals one more prefix each time the accumulated time reaches dtime. The frame
                // that reveals adds no deltaTime, so each step takes at least dtime plus one
                // frame. For abc, the prefixes shown are empty, a, ab and abc.
                if (duringTime >= dtime)
                {
                    text.text = contentS.Substring(0, point);
                    point++;
                    duringTime = 0;
                }
                else
                {
                    duringTime += Time.deltaTime;
                }
            }
            else
            {
                // The callback is cleared before the flag drops, so it runs once per Typewriter
                // call.
                if (CompeletCallBack != null)
                {
                    CompeletCallBack();
                    CompeletCallBack = null;
                }
                isTypewriter = false;
            }
        }
    }

    private void RefreshLabel(params object[] option)
    {
        SetText();
    }
}
