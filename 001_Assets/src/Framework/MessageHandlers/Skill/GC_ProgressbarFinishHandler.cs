/*
 * When the server reports that a progress bar has finished, calls GroupPointsManager.OnFinish and
 * then fires Event_FinishProgressBar. Both steps are skipped while no main player exists.
 */
using Games.LogicObj;

namespace Shark
{
    // 成功引导技能结束
    public class GC_ProgressbarFinishHandler
    {
        public static void Execute(object msg)
        {
            GC_SkillProgressBarFinish gcmsg = msg as GC_SkillProgressBarFinish;
            if (gcmsg == null)
                return;
            if (Singleton<ObjManager>.Instance.MainPlayer == null)
            {
                return;
            }

            GameManager.gameManager.GroupPointsManager.OnFinish();
            CEventManager.Instance.FireEvent(EEventType.Event_FinishProgressBar);

        }
    }
}
