/*
 * Applies the world seal state from the server, and always stores the seal level. An EndTime of -1
 * lifts the seal and removes impact 11101 from the client impact list. Any other EndTime records
 * the seal window and activity id. Then, for a player below the seal's level limit but at least
 * level 110, it adds impact 11101 lasting until EndTime, unless that impact is already present.
 */
using System;
using System.Collections.Generic;
using Shark;
using Games.GlobeDefine;
using Games.ImpactModle;

public class GC_LevelSeal_Handler
{
    public static void Execute(object msg)
    {
        GC_LevelSeal data = msg as GC_LevelSeal;
        if (null == data)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.WorldSealLevel = data.Id;
        GameManager.gameManager.PlayerDataPool.Seal = true;

        // -1 marks no active seal, so the Seal flag set to true just above is reversed here.
        if (data.EndTime == -1)
        {
            GameManager.gameManager.PlayerDataPool.Seal = false;
            List<Games.ImpactModle.ClientImpactInfo> lstSealImpactInfo = GameManager.gameManager.PlayerDataPool.ClientImpactInfo;
            for (int i = 0; i < lstSealImpactInfo.Count; i++)
            {
                if (lstSealImpactInfo[i].ImpactId == 11101)
                {
                    lstSealImpactInfo.RemoveAt(i);

                    CEventManager.Instance.FireEvent(EEventType.Event_DeleteImpact);
                }
            }
            CEventManager.Instance.FireEvent(EEventType.Event_SetSealEffect);
            return;
        }

        //封印结束时间
        GameManager.gameManager.ServerCfg.SealEnd = new DateTime(data.EndTime * TimeSpan.TicksPerMillisecond);
        GameManager.gameManager.ServerCfg.SealEndlong = data.EndTime;
        GameManager.gameManager.ServerCfg.SealStart = DateTime.Now;
        GameManager.gameManager.ServerCfg.SealActivityBaseId = 1014;
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateActivityMenu);
        CEventManager.Instance.FireEvent(EEventType.Event_SetSealEffect);

        FB_LevelSealBase tswdFbBase = FB_LevelSealBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.WorldSealLevel);
        if (tswdFbBase == null)
        {
            return;
        }
        int level = tswdFbBase.LevelLimit;
        
        // Players already at or above the table's LevelLimit skip the impact handling and the
        // add-impact event.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= level)
        {            
            return;
        }

        List<Games.ImpactModle.ClientImpactInfo> listImpactInfo = GameManager.gameManager.PlayerDataPool.ClientImpactInfo;
        bool isShow = false;
        for (int i = 0; i < listImpactInfo.Count; i++)
        {
            if (listImpactInfo[i].ImpactId == 11101)
            {       
                isShow = true;
                break;
            }
        }

        if (!isShow && GameManager.gameManager.PlayerDataPool.AttrData.Level >= 110)
        {
            // The duration is EndTime minus the current server time, both in milliseconds, so the
            // impact ends at the seal end.
            ClientImpactInfo impactinfo = new ClientImpactInfo(11101, -1, ServerTimeHelper.CurServerTime, data.EndTime - ServerTimeHelper.CurServerTime, -1);
            listImpactInfo.Add(impactinfo);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_AddImpact);
    }
}
