/*
 * Records the ShenZhuang level for the given component, fires the strengthen info refresh, then
 * reruns the full red-point check so it sees the new level.
 */
using Games.GlobeDefine;
using SDataDefine;
using Shark;

public class GC_ShenZhuangLevelUp_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_ShenZhuangLevelUp_Ret vMsg = msg as GC_ShenZhuangLevelUp_Ret;
        if (vMsg == null)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.ShenZhuangData.AddLevelData(vMsg.Component, vMsg.Level);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenZhuangStrengthenInfo);

        GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
    }
}
