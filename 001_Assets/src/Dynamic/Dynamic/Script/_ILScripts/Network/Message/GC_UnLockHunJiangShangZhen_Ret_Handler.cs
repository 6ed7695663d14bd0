/*
 * Marks the ShangZhen slot at Index with the reply's active flag in StarSoulData and fires the
 * unlock event carrying that index.
 */
using Games.GlobeDefine;

public class GC_UnLockHunJiangShangZhen_Ret_Handler
{
	public static void Execute(object msg)
	{
		Shark.GC_UnLockHunJiangShangZhen_Ret vMsg = msg as Shark.GC_UnLockHunJiangShangZhen_Ret;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.StarSoulData.AddShangZhenUnitData(vMsg.Index, vMsg.IsActive);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateHunJiangBattleUnlockInfo, vMsg.Index);
	}
}
