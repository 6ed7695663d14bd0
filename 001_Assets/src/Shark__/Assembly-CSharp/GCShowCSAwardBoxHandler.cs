/*
 * Passes the GC_ShowCSItemBox message to CopySceneEndData.PushCopySceneEndMsg.
 */
using UnityEngine;

public class GCShowCSAwardBoxHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_ShowCSItemBox gcInfo = msg as Shark.GC_ShowCSItemBox;
		GameManager.gameManager.PlayerDataPool.CopySceneEndData.PushCopySceneEndMsg(gcInfo);
	}
}
