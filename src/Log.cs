using UnityEngine;

public class Log
{
    public static void D(string Message)
    {
#if UNITY_EDITOR
        Debug.Log(Message);
#endif
    }

    public static void E(string Message)
    {
#if UNITY_EDITOR
        Debug.LogError(Message);
#endif
    }
}
