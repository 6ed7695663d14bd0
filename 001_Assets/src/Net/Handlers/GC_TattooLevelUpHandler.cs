/*
 * Stores the tattoo level sent by the server in the player data pool; no event is fired.
 */
using System.Collections.Generic;
using Shark;

// 纹身: 新等级
public class GC_TattooLevelUpHandler
{
	public static void Execute(object msg)
	{
		GC_TattooLeveUp vMsg = msg as GC_TattooLeveUp;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.TattoolLvl = vMsg.TattooLevel;
	}
}
