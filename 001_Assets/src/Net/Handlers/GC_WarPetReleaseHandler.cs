/*
 * Removes the released war pet by Guid, stores the returned CurrIntegral as LevelUpdatGold, and
 * fires the gold event and Event_AddWarPet.
 */
using System.Collections.Generic;
using Shark;

// 战宠: 放生, 返还进阶丹
public class GC_WarPetReleaseHandler
{
	public static void Execute(object msg)
	{
		GC_WarPetRelease vMsg = msg as GC_WarPetRelease;
		if (vMsg == null)
		{
			return;
		}
		WarPetData data = GameManager.gameManager.PlayerDataPool.WarPetData;
		data.RemoveWarPetData(vMsg.Guid);
		data.LevelUpdatGold = vMsg.CurrIntegral;
		CEventManager.Instance.FireEvent(EEventType.Event_WarPetLevelUpGold, vMsg.CurrIntegral);
		CEventManager.Instance.FireEvent(EEventType.Event_AddWarPet, false);
	}
}
