/*
 * Removes the rune at the reply's position through RuneData.DemountRune. No event is fired here.
 */
using UnityEngine;

public class GC_DemountRune_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_DemountRune_Ret gcInfo = msg as Shark.GC_DemountRune_Ret;
		if (gcInfo == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.RuneData.DemountRune((int)gcInfo.Pos);
	}
}
