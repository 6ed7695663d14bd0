/*
 * Queues the copy scene end message in CopySceneEndData, then sets the game manager's
 * IsCopySceneEnd flag.
 */
using Shark;
using UnityEngine;

internal class GCCopySceneEndHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_CopySceneEnd copysceneendMsg = msg as GC_CopySceneEnd;
		GameManager.gameManager.PlayerDataPool.CopySceneEndData.PushCopySceneEndMsg(copysceneendMsg);
		GameManager.Instance.IsCopySceneEnd = true;
	}
}
