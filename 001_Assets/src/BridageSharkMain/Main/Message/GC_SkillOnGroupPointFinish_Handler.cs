/*
 * Turns a finished group point skill into a collect-complete event carrying the object id,
 * choosing the event by the running scene and the group point id. In the two mine scenes, the big
 * and small mine progress points map to the big and small mine events. In any scene where
 * Utils.IsInPiaoMiao holds, the big and small chest progress ids map to the chest events. Other
 * scenes or ids fire nothing.
 */
using Shark;
using CGroupPoint = Games.LogicObj.Obj_GroupPoint;

/// <summary>
/// 目标点技能指定完成
/// </summary>
public class GC_SkillOnGroupPointFinish_Handler
{
    public static void Execute(object msg)
    {
        GC_SkillOnGroupPointFinish vMsg = msg as GC_SkillOnGroupPointFinish;

        if (null == vMsg)
        {
            return;
        }


        // The mine check comes first, so a scene that passes both tests takes the mine branch.
        if (GameManager.gameManager.RunningScene == (int)EStageId.MINE_SHOUWEIZHE || GameManager.gameManager.RunningScene == (int)EStageId.MINE1_END)
        {
            CGroupPoint vGp = GameManager.Instance.GroupPointsManager.m_CurrentGroupPoint;
            if (vMsg.GroupPointId == (int)EGroupPointID.Mine_BigMine_CollectProgress)
            {
                CEventManager.Instance.FireEvent<int>(EEventType.Event_BigMineCollectComplete, vMsg.ObjId);
            }
            else if (vMsg.GroupPointId == (int)EGroupPointID.Mine_SmallMine_CollectProgress)
            {
                CEventManager.Instance.FireEvent<int>(EEventType.Event_SmallMineCollectComplete, vMsg.ObjId);
            }

        }
        else if(Utils.IsInPiaoMiao(GameManager.gameManager.RunningScene))
        {
            CGroupPoint vGp = GameManager.Instance.GroupPointsManager.m_CurrentGroupPoint;
            // Each chest size accepts either of two group point ids.
            if (vMsg.GroupPointId == (int)EGroupPointID.Treasure_BigChest_CollectProgress || vMsg.GroupPointId == (int)EGroupPointID.Treasure_BigChest_CollectProgress2)
            {
                CEventManager.Instance.FireEvent<int>(EEventType.Event_BigChestCollectComplete, vMsg.ObjId);
            }
            else if (vMsg.GroupPointId == (int)EGroupPointID.Treasure_SmallChest_CollectProgress || vMsg.GroupPointId == (int)EGroupPointID.Treasure_SmallChest_CollectProgress2)
            {
                CEventManager.Instance.FireEvent<int>(EEventType.Event_SmallChestCollectComplete, vMsg.ObjId);
            }
        }
    }
}
