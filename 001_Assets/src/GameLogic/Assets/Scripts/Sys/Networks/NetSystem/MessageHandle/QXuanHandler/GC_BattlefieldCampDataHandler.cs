/*
 * Syncs the battlefield camp state into CSQingXuanData, then either opens the camp window or
 * notifies a window that is already open.
 */
using Shark;
using UnityEngine;

public class GC_BattlefieldCampDataHandler
{
    public static void Execute(object msg)
    {
        GC_BattlefieldCampData gC_BattlefieldCampData = msg as GC_BattlefieldCampData;
        if (gC_BattlefieldCampData == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.CSQingXuanData.SyncQingXuanCamp(gC_BattlefieldCampData.BattleCamp);
        GameManager.gameManager.PlayerDataPool.CSQingXuanData.SyncQingXuanCamp(gC_BattlefieldCampData.BattlefieldCampData);
        // When DoGoCamp is set and the window is not open, the window is shown, the flag is
        // cleared and no event fires; the Object casts use Unity's equality, which treats a
        // destroyed window as null.
        if (GameManager.gameManager.PlayerDataPool.CSQingXuanData.DoGoCamp && (Object)UIManager.GetUIByUIInfo(UIInfo.BattlefieldCampUI) == (Object)null)
        {
            UIManager.ShowUI(UIInfo.BattlefieldCampUI);
            GameManager.gameManager.PlayerDataPool.CSQingXuanData.DoGoCamp = false;
        }
        else
        {
            CEventManager.Instance.FireEvent(EEventType.Event_GC_BattlefieldCampData);
        }
    }
}
