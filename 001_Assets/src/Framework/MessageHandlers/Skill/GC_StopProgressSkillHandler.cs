/*
 * When a progress skill is stopped, calls GroupPointsManager.OnBreak and then fires the progress
 * bar open-notify and finish events, in that order. Nothing runs without a main player.
 */
using Games.LogicObj;

namespace Shark
{
    public class GC_StopProgressSkillHandler
    {

        public static void Execute(object msg)
        {
            GC_StopProgressSkill gcmsg = msg as GC_StopProgressSkill;
            if (gcmsg == null)
                return;

            if (Singleton<ObjManager>.Instance.MainPlayer == null)
            {
                return;
            }
            GameManager.gameManager.GroupPointsManager.OnBreak();
            CEventManager.Instance.FireEvent(EEventType.Event_ProgressBarOpenNotify);
            CEventManager.Instance.FireEvent(EEventType.Event_FinishProgressBar);
        }
    }
}
