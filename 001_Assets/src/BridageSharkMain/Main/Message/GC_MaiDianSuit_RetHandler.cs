/*
 * Applies a suit reply to the player data and the main player's visuals, choosing a branch by
 * MaiDian type and then by Action. The GuiZeLingYu type and the type with code 605 follow the same
 * pattern: their data objects are reinitialised with the active suit and suit list on every
 * action. The action then only decides which panel events fire and whether the shown effect is
 * swapped from the old suit to the current one. The StarSoul type updates its panel data
 * differently per action, hides the flying main player's star soul objects on convert or buy, and
 * always forwards the whole reply to its panel. Any other MaiDian value changes nothing.
 */
using System;
using Shark;
using MainPlayer = Games.LogicObj.Obj_MainPlayer;

public class GC_MaiDianSuit_RetHandler
{
    public static void Execute(object msg)
    {
        GC_MaiDianSuit_Ret vMsg = msg as GC_MaiDianSuit_Ret;

        if (null == vMsg)
        {
            return;
        }
        // MaiDian is compared against enum values cast to int, plus the literal 605 further down.
        switch (vMsg.MaiDian)
        {
            case (int)EMaiDianType.MaiDian_GuiZeLingYu:
                {
                    GuiZeLingYuData vGZLYData = GameManager.gameManager.PlayerDataPool.GuiZeLingYuData;
                    // Init runs before the action switch, so every action, including a plain sync,
                    // leaves vGZLYData holding the reply's ActiveSuit and Suits before SetActiveId
                    // works on it.
                    vGZLYData.Init(vMsg.Data.ActiveSuit, vMsg.Data.Suits);
                    vGZLYData.SetActiveId();
                    switch (vMsg.Action)
                    {
                        // A sync only refreshes the data above and fires no event.
                        case (int)EMaiDianActionType.MaiDian_SyncData:
                            break;
                        case (int)EMaiDianActionType.MaiDian_UpLevel:
                            {
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateGZLYPanel);
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateGZLYActivate);
                            }
                            break;
                        // Open fires the same two refresh events as UpLevel plus a play-effect
                        // event.
                        case (int)EMaiDianActionType.MaiDian_Open:
                            {
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateGZLYPanel);
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateGZLYActivate);
                                CEventManager.Instance.FireEvent(EEventType.Event_GZLYPlayEffect);
                            }
                            break;
                        // Convert and Buy share one branch that changes the suit effect on the
                        // main player.
                        case (int)EMaiDianActionType.MaiDian_Convert:
                        case (int)EMaiDianActionType.MaiDian_Buy:
                            {
                                // A CurSuitId above 0 replaces the effect of OldSuitId with that
                                // of CurSuitId; at 0 or below, the old effect is only hidden. For
                                // example, old 3 and current 5 hide 3 and show 5, while old 3 and
                                // current 0 just hide 3.
                                if (vGZLYData.CurSuitId > 0)
                                {
                                    Singleton<ObjManager>.Instance.MainPlayer.HideGZLYEffect(vGZLYData.OldSuitId);
                                    Singleton<ObjManager>.Instance.MainPlayer.ShowGZLYEffect(vGZLYData.CurSuitId);
                                }
                                else
                                {
                                    Singleton<ObjManager>.Instance.MainPlayer.HideGZLYEffect(vGZLYData.OldSuitId);
                                }
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateGZLYActivate);
                            }
                            break;
                    }
                }
                break;

            case (int)EMaiDianType.MaiDian_StarSoul:
                {
                    // Unlike the branch above, the data update depends on the action. Sync
                    // reinitialises, UpLevel and Open update from the suits, and Convert and Buy
                    // only replace the active list.
                    switch (vMsg.Action)
                    {
                        case (int)EMaiDianActionType.MaiDian_SyncData:
                            {
                                GameManager.gameManager.PlayerDataPool.MaiDianStarSoulPanelData.Init(vMsg.Data.ActiveSuit, vMsg.Data.Suits);
                            }
                            break;
                        case (int)EMaiDianActionType.MaiDian_UpLevel:
                        case (int)EMaiDianActionType.MaiDian_Open:
                            {
                                // Only the reply's Suits is used on these two actions.
                                GameManager.gameManager.PlayerDataPool.MaiDianStarSoulPanelData.UpdateData(vMsg.Data.Suits);
                            }
                            break;
                        case (int)EMaiDianActionType.MaiDian_Convert:
                        case (int)EMaiDianActionType.MaiDian_Buy:
                            {
                                // The message's list object itself is assigned to the panel data.
                                GameManager.gameManager.PlayerDataPool.MaiDianStarSoulPanelData.ActiveList = vMsg.Data.ActiveSuit;
                                MainPlayer vPlayer = Singleton<ObjManager>.GetInstance().MainPlayer;
                                // The star soul objects are touched only while the main player is
                                // flying; otherwise only the active list changes here.
                                if (vPlayer.IsFlying)
                                {
                                    // A positive id at index 0 deactivates the first star soul
                                    // object and hides its name board, and one at index 1 does the
                                    // same for the second. Indices from 2 up match no case of the
                                    // inner switch.
                                    for (int i = 0; i < vPlayer.ShowMaiDianStarSoulId.Count; ++i)
                                    {
                                        if (vPlayer.ShowMaiDianStarSoulId[i] > 0)
                                        {
                                            switch (i)
                                            {
                                                case 0:
                                                    vPlayer.SetMaiDianStarSoulActiveFalse();
                                                    vPlayer.MaiDianStarSoulObj.HideNameBoard();
                                                    break;
                                                case 1:
                                                    vPlayer.SetMaiDianStarSoul2ActiveFalse();
                                                    vPlayer.MaiDianStarSoulObj2.HideNameBoard();
                                                    break;
                                            }

                                        }
                                    }
                                }
                            }
                            break;
                    }
                    // Fires for every StarSoul action, after the data changes above, with the
                    // whole reply.
                    CEventManager.Instance.FireEvent<GC_MaiDianSuit_Ret>(EEventType.Event_MaiDianStarSoulMessageRet, vMsg);   
                }
                break;

            // Type 605 mirrors the GuiZeLingYu branch, using LongHunData and the LongHun events.
            case 605:
                {
                    LongHunData vLongHunData = GameManager.gameManager.PlayerDataPool.LongHunData;
                    // As above, Init and SetActiveId run on every action before the switch.
                    vLongHunData.Init(vMsg.Data.ActiveSuit, vMsg.Data.Suits);
                    vLongHunData.SetActiveId();
                    switch (vMsg.Action)
                    {
                        case (int)EMaiDianActionType.MaiDian_SyncData:
                            break;
                        case (int)EMaiDianActionType.MaiDian_UpLevel:
                            {
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateLongHunPanel);
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateLongHunActivate);
                            }
                            break;
                        case (int)EMaiDianActionType.MaiDian_Open:
                            {
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateLongHunPanel);
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateLongHunActivate);
                                CEventManager.Instance.FireEvent(EEventType.Event_LongHunPlayEffect);
                            }
                            break;
                        case (int)EMaiDianActionType.MaiDian_Convert:
                        case (int)EMaiDianActionType.MaiDian_Buy:
                            {
                                // Same swap rule as the first branch: a positive CurSuitId hides
                                // the old suit's effect and shows the current one; otherwise the
                                // old one is only hidden.
                                if (vLongHunData.CurSuitId > 0)
                                {
                                    Singleton<ObjManager>.Instance.MainPlayer.HideGZLYEffect(vLongHunData.OldSuitId);
                                    Singleton<ObjManager>.Instance.MainPlayer.ShowGZLYEffect(vLongHunData.CurSuitId);
                                }
                                else
                                {
                                    Singleton<ObjManager>.Instance.MainPlayer.HideGZLYEffect(vLongHunData.OldSuitId);
                                }
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateLongHunActivate);
                            }
                            break;
                    }
                }
                break;
        }
    }
}
