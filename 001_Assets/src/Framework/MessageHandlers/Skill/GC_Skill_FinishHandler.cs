/*
 * Ends a character's current skill as the server directs. FininshType 0 calls
 * SkillCore.SkillFinish, 1 calls BreakCurSkill(false), and any other value does nothing. The
 * sender must be in the scene and have a SkillCore.
 */
using Games.LogicObj;
using Games.SkillModle;

namespace Shark
{
    /// <summary>
    /// 服务器返回技能请求
    /// </summary>
    public class GC_Skill_FinishHandler
    {
        public static void Execute(object msg)
        {
            GC_Skill_Finish gcmsg = msg as GC_Skill_Finish;
            if (gcmsg == null)
                return;
            Obj_Character CharSender = Singleton<ObjManager>.GetInstance().FindObjCharacterInScene((int)gcmsg.ObjId);
            if (CharSender == null) return;
            SkillCore skillCore = CharSender.SkillCore;
            if (skillCore == null) return;
            if (gcmsg.FininshType == 0)
            {
                skillCore.SkillFinish();
            }
            if (gcmsg.FininshType == 1)
            {
                skillCore.BreakCurSkill(false);
            }
        }

    }
}
