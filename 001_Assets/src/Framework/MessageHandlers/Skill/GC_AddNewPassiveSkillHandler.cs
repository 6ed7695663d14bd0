/*
 * Appends the passive skill Id to PassiveSkillList only when it is not already there, and fires
 * Event_AddNewPassiveSkill only in that case. A repeated message therefore neither duplicates the
 * Id nor fires the event again.
 */
using System;

namespace Shark
{
    public class GC_AddNewPassiveSkillHandler
    {
        public static void Execute(object msg)
        {
            GC_AddNewPassiveSkill gcmsg = msg as GC_AddNewPassiveSkill;
            if (gcmsg == null)
                return;

            PlayerData playerData = GameManager.gameManager.PlayerDataPool;
            if (!playerData.PassiveSkillList.Contains(gcmsg.SkillId))
            {
                playerData.PassiveSkillList.Add(gcmsg.SkillId);
                CEventManager.Instance.FireEvent<int>(EEventType.Event_AddNewPassiveSkill, gcmsg.SkillId);
            }
        }
    }
}
