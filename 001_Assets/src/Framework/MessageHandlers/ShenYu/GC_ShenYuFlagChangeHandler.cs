/*
 * Adds the flag data from GC_ShenYuFlagChange at the message's Index through
 * ShenYuData.AddFlagUnitData. It then fires Event_UpdateShenYuFlag so the flag display rereads the
 * data.
 */
using Games.GlobeDefine;
using Games.LogicObj;

namespace Shark
{
    public class GC_ShenYuFlagChangeHandler
    {

        public static void Execute(object msg)
        {
            GC_ShenYuFlagChange gcmsg = msg as GC_ShenYuFlagChange;
            if (gcmsg == null)
            {
                return;
            }
            GameManager.gameManager.PlayerDataPool.ShenYuData.AddFlagUnitData(gcmsg.FlagData,gcmsg.Index);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenYuFlag);
        }

    }
}
