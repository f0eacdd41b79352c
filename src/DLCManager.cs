/*
 * Constructs an AppId_t for a DLC, then always returns false.
 */
using UnityEngine;
using Steamworks;

public class DLCManager : Singletone<DLCManager>
{
    public bool GetIsAvailableDLC()
    {
        AppId_t dlcId = new AppId_t(1423650);
        return false;
    }
}
