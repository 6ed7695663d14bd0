/*
 * Handles a server message that adds or refreshes one entry in the player's JingXiXianGou list,
 * then fires the events that show the entry button and play its animation. Entries are matched by
 * Id, so a repeated message updates DelTime and Type in place instead of adding a second entry
 * with the same Id.
 */
using System;
using System.Collections.Generic;
using Shark;
using Games.GlobeDefine;


public class GC_AddJingXiXianGou_Handler
{
    public static void Execute(object msg)
    {
        GC_AddJingXiXianGou data = msg as GC_AddJingXiXianGou;
        if (null == data)
        {
            return;
        }
        List<SMDJingXiXianGouUnit> list = GameManager.gameManager.PlayerDataPool.JingXiXianGouData;
        SMDJingXiXianGouUnit unit = null;
        // Linear search by Id that stops at the first match; unit stays null when no entry has
        // this Id.
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].Id == data.Id)
            {
                unit = list[i];
                break;
            }
        }

        if (unit != null)
        {
            unit.DelTime = data.DelTime;
            unit.Type = data.Type;
        }
        else
        {
            SMDJingXiXianGouUnit tunit = new SMDJingXiXianGouUnit();
            tunit.Id = data.Id;
            tunit.DelTime = data.DelTime;
            tunit.Type = data.Type;
            GameManager.gameManager.PlayerDataPool.JingXiXianGouData.Add(tunit);
        }       

        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowJingXiXianGouButton,true);
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_JingXiXianGouAnimator, true);
    }
}
