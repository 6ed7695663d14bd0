/*
 * Passes a non-null battle result to CopySceneEndData.PushCopySceneEndMsg. No other state changes
 * here.
 */
using UnityEngine;

internal class GC_PvpBattleResultHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_PvpBattleResult gcInfo = msg as Shark.GC_PvpBattleResult;
		if (gcInfo == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.CopySceneEndData.PushCopySceneEndMsg(gcInfo);
	}
}
