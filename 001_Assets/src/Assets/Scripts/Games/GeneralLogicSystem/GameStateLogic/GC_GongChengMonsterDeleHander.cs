/*
 * Fires Event_CleanDorveraFaStage when a GC_GongChengMonsterDele message arrives, without reading
 * its fields; other messages are ignored.
 */
using UnityEngine;
using Games;

using Shark;

public class GC_GongChengMonsterDeleHander
{
    public static void Execute(object msg)
    {
        GC_GongChengMonsterDele value = msg as GC_GongChengMonsterDele;
        if(value == null)
        {
            return;
        }

		CEventManager.Instance.FireEvent(EEventType.Event_CleanDorveraFaStage);
    }    

}
