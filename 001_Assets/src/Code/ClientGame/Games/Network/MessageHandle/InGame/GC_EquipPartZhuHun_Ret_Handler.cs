/*
 * Replaces the player's two per-part level lists with the copies sent by the server, then fires
 * the refresh event.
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

public class GC_EquipPartZhuHun_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_EquipPartZhuHun_Ret _Ret = msg as GC_EquipPartZhuHun_Ret;

        if (_Ret == null)
            return;

        PlayerData playerData = GameManager.gameManager.PlayerDataPool;

        // Clear then AddRange makes the local list mirror the message exactly, dropping entries
        // the reply no longer carries, before listeners read it.
        playerData.EquipShenBingLevel.Clear();
        playerData.EquipShenBingLevel.AddRange(_Ret.EquipShenBingLevel);

        playerData.EquipBaoShiLevel.Clear();
        playerData.EquipBaoShiLevel.AddRange(_Ret.EquipBaoShiLevel);

        CEventManager.Instance.FireEvent(EEventType.Event_EquipZhuHun);
    }
}
