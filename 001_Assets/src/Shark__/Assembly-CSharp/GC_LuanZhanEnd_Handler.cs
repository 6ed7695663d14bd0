/*
 * Passes a non-null end message to CopySceneEndData.PushCopySceneEndMsg, as the other copy-scene
 * end handlers do.
 */
using UnityEngine;

public class GC_LuanZhanEnd_Handler
{
	public static void Execute(object msg)
	{
		Shark.GC_LuanZhanEnd gcInfo = msg as Shark.GC_LuanZhanEnd;
		if (gcInfo == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.CopySceneEndData.PushCopySceneEndMsg(gcInfo);
	}
}
