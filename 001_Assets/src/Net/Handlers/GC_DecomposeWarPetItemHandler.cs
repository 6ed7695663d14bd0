/*
 * Stores CurrIntegral as the pet's level-up gold, then fires the gold event with the same value,
 * followed by the decompose success event.
 */
using System.Collections.Generic;
using Shark;

// 战宠: 分解道具得到进阶丹
public class GC_DecomposeWarPetItemHandler
{
	public static void Execute(object msg)
	{
		GC_DecomposeWarPetItem vMsg = msg as GC_DecomposeWarPetItem;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.WarPetData.LevelUpdatGold = vMsg.CurrIntegral;
		CEventManager.Instance.FireEvent(EEventType.Event_WarPetLevelUpGold, vMsg.CurrIntegral);
		CEventManager.Instance.FireEvent(EEventType.Event_WarPetDecomposeSuccess);
	}
}
