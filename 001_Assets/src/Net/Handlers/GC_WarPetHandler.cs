/*
 * Initialises WarPetData from the login war pet data, skipping a message without it, then fires
 * the gold event with the resulting LevelUpdatGold and then Event_AddWarPet.
 */
using System.Collections.Generic;
using Shark;

// 战宠: 上线下发的全部战宠数据
public class GC_WarPetHandler
{
	public static void Execute(object msg)
	{
		GC_WarPet vMsg = msg as GC_WarPet;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.WarPetBaseData == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.WarPetData.InitWarPetData(vMsg.WarPetBaseData);
		CEventManager.Instance.FireEvent(EEventType.Event_WarPetLevelUpGold, GameManager.gameManager.PlayerDataPool.WarPetData.LevelUpdatGold);
		CEventManager.Instance.FireEvent(EEventType.Event_AddWarPet, false);
	}
}
