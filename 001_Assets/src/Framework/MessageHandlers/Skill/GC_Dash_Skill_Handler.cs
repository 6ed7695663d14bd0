/*
 * Starts a dash on the sender character. DashDuration and DelayDashTime are divided by 1000 before
 * use, so 1500 becomes 1.5f, while target X and Z pass through unchanged. Characters missing from
 * the scene or without a SkillCore are skipped.
 */
using Games.LogicObj;
using Games.SkillModle;

namespace Shark
{
    public class GC_Dash_Skill_Handler
    {
        public static void Execute(object msg)
        {
            GC_Dash_Skill gcmsg = msg as GC_Dash_Skill;
            if (gcmsg == null)
                return;
            int ObjID = gcmsg.ObjId;
            Obj_Character CharSender = Singleton<ObjManager>.GetInstance().FindObjCharacterInScene((int)ObjID);
            if (CharSender == null) return;
            if (CharSender.SkillCore == null) return;
            CharSender.PlayDashSkill(gcmsg.DashType, gcmsg.DashDuration / 1000f, gcmsg.DelayDashTime / 1000f, gcmsg.TargetX, gcmsg.TargetZ);
        }

    }
}
