/*
 * Works like GC_AddTmpSkillHandler in reverse. It removes the temporary skill from the main player
 * and fires Event_DeleteTmpSkill, and does nothing when there is no main player.
 */
using Games.LogicObj;

namespace Shark
{
    public class GC_DeleteTmpSkillHandler
    {
        public static void Execute(object msg)
        {
            GC_DeleteTmpSkill gcmsg = msg as GC_DeleteTmpSkill;
            if (gcmsg == null)
                return;
            Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
            if (mainPlayer == null)
                return;
            mainPlayer.DeleteTmpSkill(gcmsg.SkillExId);
            CEventManager.Instance.FireEvent(EEventType.Event_DeleteTmpSkill);
        }

    }
}
