/*
 * On Result 0, stores PkModelId in the scene cache, fires Event_InitPkModelName and shows tip
 * 12105 unless IsNoTips is set. Result 96 shows tip 12107, and any other failure shows tip 12106.
 */
using UnityEngine;

internal class GC_ChangePkModelHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_ChangePkModel gcInfo = msg as Shark.GC_ChangePkModel;
		if (gcInfo == null)
		{
			return;
		}
		if (gcInfo.Result == 0)
		{
			GameManager.gameManager.PlayerDataPool.EnterSceneCache.PkModelId = (int)gcInfo.PkModelId;
			CEventManager.Instance.FireEvent(EEventType.Event_InitPkModelName, null);
			if (!gcInfo.IsNoTipsSpecified || !gcInfo.IsNoTips)
			{
				MessageTipManager.ShowTips(12105, new object[0]);
				return;
			}
		}
		else
		{
			if (gcInfo.Result == 96)
			{
				MessageTipManager.ShowTips(12107, new object[0]);
				return;
			}
			MessageTipManager.ShowTips(12106, new object[0]);
		}
	}
}
