/*
 * Stores the DuoMaoMao scene counts, guild point, and high and low times from the server, then
 * fires the info update. The panel is refreshed only while the current scene class id is 100.
 */
using UnityEngine;
using Shark;
using Games.GlobeDefine;

public class GC_UpdateDuoMaoMaoInfo_Handler
{
    public static void Execute(object msg)
    {
        GC_UpdateDuoMaoMaoInfo data = msg as GC_UpdateDuoMaoMaoInfo;
        if (data == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.DuoMaoMaoSceneLowNum = data.LowNum;
        GameManager.gameManager.PlayerDataPool.DuoMaoMaoSceneHighNum = data.HighNum;
        GameManager.gameManager.PlayerDataPool.GuildDuoMaoMaoPoint = data.Point;
        GameManager.gameManager.PlayerDataPool.GuildDuoMaoMaoHighTime = data.HighTime;
        GameManager.gameManager.PlayerDataPool.GuildDuoMaoMaoLowTime = data.LowTime;
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateDuoMaoMaoInfo);
        if (GameManager.gameManager.PlayerDataPool.CurSceneClassId == 100)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateDuoMaoMaoPanel);
        }        
    }
}
