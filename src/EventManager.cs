/*
 * Keeps a global table from event name to a multicast delegate, so senders and listeners share
 * only a string key. Listeners add and remove handlers by name, and SendEvent calls every handler
 * under that name with the given arguments. EventTypeName holds the names in use.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventManager
{
    public delegate void GameEvent(params object[] obj); 

    public delegate void GameEventHandler();

    public static Dictionary<string, GameEvent> EventDict = new Dictionary<string, GameEvent>();

    public static void RegisterEvent(string eventname,GameEvent Onevent)
    {
        if (EventDict.ContainsKey(eventname))
        {
            EventDict[eventname] += Onevent;
        }
        else
        {
            // A null entry is added first so that += can combine onto it. Registering the same
            // handler twice means it is called twice.
            EventDict.Add(eventname, null);
            EventDict[eventname] += Onevent;
        }
    }

    public static void UnRgisterEvent(string eventname, GameEvent Onevent)
    {
        // Removing the last handler leaves the key in place with a null value, which SendEvent
        // tolerates through the null-conditional call.
        if (!EventDict.ContainsKey(eventname) || EventDict[eventname] == null)
        {
           return;
        }

        if(EventDict.ContainsKey(eventname))
        {
            EventDict[eventname] -= Onevent;
        }
    }

    public static void SendEvent(string eventname , params object[] obj)
    {
        if(EventDict.ContainsKey(eventname))
        {
            GameEvent gameEvent;
            EventDict.TryGetValue(eventname,out gameEvent);
            gameEvent?.Invoke(obj);
        }
    }
}

public class EventTypeName
{
    public static string PageEvent = "PageEvent";
    public static string TalkPageView_Event = "TalkPageView";
    public static string CGShowPageView_Event = "CGShowPageView";
    public static string SettingPageView_Event = "SettingPageView";
    public static string BattlePageView_Event = "BattlePageView";
    public static string Label_Event = "Label_Event";
}
