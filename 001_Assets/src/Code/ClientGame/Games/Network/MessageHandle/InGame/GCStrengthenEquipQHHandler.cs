/*
 * Applies the server's equipment-strengthen result to the player's per-slot strengthen level and
 * experience arrays and notifies the UI. A success carries either a batch (ComponentList with
 * parallel level and exp lists) or a single slot. The batch path refreshes red points and fires
 * events with component -1, while the single path also checks the equipped item against the
 * slot-strengthen table. Missing-item and other errors cancel the strengthen UI and show a tip,
 * and a failed attempt only stores the returned level and experience.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games;
using Games.LogicObj;
using Games.GlobeDefine;
using LitJson;
using MessageSvrDefine_Imp_Client;
using Games.Mission;
using Games.Scene;
using Games.Item;

public class GCStrengthenEquipQH
{
    public static void Execute(object msg)
    {
        GC_StrengthenEquipQH_Ret message = msg as GC_StrengthenEquipQH_Ret;

        if (message == null)
            return;

        switch (message.Result)
        {
            case (int)StrengthenEquipResult.STRENGTHEN_EQUIP_QH_SUCCESS:
                // A non-empty ComponentList means a batch result; EquipLvlList and EquipExpList
                // are indexed by the same i, so they need at least as many entries as
                // ComponentList.
                int componentCount = message.ComponentList.Count;
                if (componentCount > 0)
                {
                    bool showStrengthenSucUI = false;
                    PlayerData playerData = GameManager.gameManager.PlayerDataPool;
                    for (int i = 0; i < componentCount; i++)
                    {
                        // The old level must be read before it is overwritten; the flag turns true
                        // if any slot's level changed and then stays true.
                        bool check = playerData.EquipStrengthenLvl[message.ComponentList[i]] != message.EquipLvlList[i];
                        if (!showStrengthenSucUI && check)
                            showStrengthenSucUI = check;
                        playerData.EquipStrengthenLvl[message.ComponentList[i]] = message.EquipLvlList[i];
                        playerData.EquipStrengthenExp[message.ComponentList[i]] = message.EquipExpList[i];
                    }
                    CEventManager.Instance.FireEvent(EEventType.Event_UpdateStrengthenEquipInfo, message.ComponentList, message.EquipLvlList);
                    GameManager.gameManager.UpAndRedPointManager.CheckEquipRedPoint();
                    // -1 and true mark the batch form of the success event; the single path passes
                    // the slot and false.
                    CEventManager.Instance.FireEvent(EEventType.Event_EquipQHSuccess, -1, showStrengthenSucUI, true);
                    CEventManager.Instance.FireEvent(EEventType.Event_CheckEquipStrengthenRedPoint);
                    GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
                }
                else
                {
                    // Compared before assignment, so the success UI only shows when the level
                    // actually changed.
                    bool showStrengthenSucUI = GameManager.gameManager.PlayerDataPool.EquipStrengthenLvl[message.EquipComponent] != message.EquipLvl;
                    GameManager.gameManager.PlayerDataPool.EquipStrengthenLvl[message.EquipComponent] = message.EquipLvl;
                    GameManager.gameManager.PlayerDataPool.EquipStrengthenExp[message.EquipComponent] = message.EquipExp;
                    // 刷新获得新的圣装强化方案提示
                    bool isNewStrengthenProgramme = false;
                    CItemContainer roleEquipPack = GameManager.gameManager.PlayerDataPool.EquipPack;
                    List<CItem> itemList = roleEquipPack.GetList();
                    for (int i = 0; i < itemList.Count; i++)
                    {
                        // Only the first equipped item in this slot is checked; the break also
                        // ends the scan when no table row exists.
                        if (roleEquipPack.GetEquipComponetByGuId(itemList[i].ItemGuid) == message.EquipComponent)
                        {
                            // The row id is slot * 1000 + level, e.g. slot 3 at level 12 reads row
                            // 3012, so ids stay distinct while the level is below 1000.
                            FB_EquipSlotStrengthen tab = FB_EquipSlotStrengthenProvider.Instance.GetDataById(message.EquipComponent * 1000 + message.EquipLvl);
                            if (tab != null)
                            {
                                // The hint flag is set when the item's JieLvl is below the need
                                // level: ShenZhuangNeedLevel for such items, LowEquipNeedLevel
                                // below Orange quality, and HighEquipNeedLevel from Orange up.
                                if (itemList[i].GetEquipAttrTab.IsShenZhuang)
                                {
                                    if (itemList[i].GetEquipAttrTab.JieLvl < tab.ShenZhuangNeedLevel)
                                    {
                                        isNewStrengthenProgramme = true;
                                    }
                                }
                                else
                                {
                                    if (itemList[i].GetCommonItemTab.Quality < (int)EQuality.Orange)
                                    {
                                        if (itemList[i].GetEquipAttrTab.JieLvl < tab.LowEquipNeedLevel)
                                        {
                                            isNewStrengthenProgramme = true;
                                        }
                                    }
                                    else
                                    {
                                        if (itemList[i].GetEquipAttrTab.JieLvl < tab.HighEquipNeedLevel)
                                        {
                                            isNewStrengthenProgramme = true;
                                        }
                                    }
                                }                                
                            }
                            break;
                        }
                    }
                    GameManager.gameManager.UpAndRedPointManager.CheckEquipRedPoint();
                    CEventManager.Instance.FireEvent(EEventType.Event_EquipListUpdate, isNewStrengthenProgramme);
                    CEventManager.Instance.FireEvent(EEventType.Event_EquipInfo, -1, -1);
                    CEventManager.Instance.FireEvent(EEventType.Event_EquipQHSuccess, message.EquipComponent, showStrengthenSucUI, false);
                    CEventManager.Instance.FireEvent(EEventType.Event_CheckEquipStrengthenRedPoint);
                    GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
                }
                break;
            case (int)StrengthenEquipResult.STRENGTHEN_EQUIP_NO_NEED_ITEM:
                CEventManager.Instance.FireEvent(EEventType.Event_EquipQHCancel);
                MessageTipManager.ShowTips(2149);
                break;
            case (int)StrengthenEquipResult.STRENGTHEN_EQUIP_OTHER_ERROR:
                CEventManager.Instance.FireEvent(EEventType.Event_EquipQHCancel);
                MessageTipManager.ShowTips(2150);
                break;
            case (int)StrengthenEquipResult.STRENGTHEN_EQUIP_QH_FAIL:
                // A failed attempt still updates level and experience but fires no event and shows
                // no tip.
                GameManager.gameManager.PlayerDataPool.EquipStrengthenExp[message.EquipComponent] = message.EquipExp;
                GameManager.gameManager.PlayerDataPool.EquipStrengthenLvl[message.EquipComponent] = message.EquipLvl;
                break;
        }
    }
}
