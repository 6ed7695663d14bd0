/*
 * Removes a count of one item, found by GUID, from the backpack. It then refreshes the main
 * player's item and skill state and the game manager's delete hook, and fires refresh events only
 * for the screens that are open or the scene that is running.
 */
using Shark;
using Games.LogicObj;
using Games.Item;
using UnityEngine;

public class GCDeleteItemHandler
{
    public static void Execute(object msg)
    {
        GC_Delet_ITEM ret = msg as GC_Delet_ITEM;
        if (ret == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.m_oBackPack.DeleteItem(ret.m_nItemGuid, ret.m_nItemCount);
        Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
        if (mainPlayer != null)
        {
            mainPlayer.OnItemChange();
            mainPlayer.OnSkillChange();
        }
        GameManager.gameManager.OnItemDelete();
        // The backpack refresh event goes out only while UI 77 is open, but the auto-equip refresh
        // at the end is sent every time.
        if (UIManager.GetUIByUIInfo(77) != null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateBackPackItem, ret.m_nItemGuid, ret.m_nItemCount, null);
        }
        if (GameManager.Instance.RunningScene == 116)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMarryItem, null);
        }
        if (UIManager.GetUIByUIInfo(226) != null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateDonationEquipList, ret.m_nItemGuid, null);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateAutoEquipUIAfterDeletItem, false, null);
    }
}
