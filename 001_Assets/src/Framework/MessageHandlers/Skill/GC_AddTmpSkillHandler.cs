/*
 * Adds the temporary skill from GC_AddTmpSkill to the main player, then fires Event_AddTmpSkill.
 * When there is no main player, the message is dropped and no event fires.
 */
using Games.LogicObj;

namespace Shark
{
    public class GC_AddTmpSkillHandler
    {
        public static void Execute(object msg)
        {
            GC_AddTmpSkill gcmsg = msg as GC_AddTmpSkill;
            if (gcmsg == null)
                return;
            Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
            if (mainPlayer == null)
                return;
            mainPlayer.AddTmpSkill(gcmsg.SkillExId);
            CEventManager.Instance.FireEvent(EEventType.Event_AddTmpSkill);
        }

    }
}
