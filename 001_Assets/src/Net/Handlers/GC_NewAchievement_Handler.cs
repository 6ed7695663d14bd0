/*
 * Hands one new achievement id to the honor data, which handles the rest.
 */
using System.Collections.Generic;
using Shark;

// 荣誉: 达成新成就
public class GC_NewAchievement_Handler
{
	public static void Execute(object msg)
	{
		GC_NewAchievement vMsg = msg as GC_NewAchievement;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.HonorData.HandleOneNewAchv(vMsg.Id);
	}
}
