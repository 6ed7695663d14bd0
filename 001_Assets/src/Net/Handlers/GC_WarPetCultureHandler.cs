/*
 * Sets the upgraded war pet's level, stores the remaining CurrIntegral as LevelUpdatGold, and
 * fires the gold event and the level-up event for that pet's Guid.
 */
using System.Collections.Generic;
using Shark;

// 战宠: 培养(升级)结果, 新等级与剩余进阶丹
public class GC_WarPetCultureHandler
{
	public static void Execute(object msg)
	{
		GC_WarPetCulture vMsg = msg as GC_WarPetCulture;
		if (vMsg == null)
		{
			return;
		}
		WarPetData data = GameManager.gameManager.PlayerDataPool.WarPetData;
		data.SetWarPetLevel(vMsg.Guid, vMsg.Level);
		data.LevelUpdatGold = vMsg.CurrIntegral;
		CEventManager.Instance.FireEvent(EEventType.Event_WarPetLevelUpGold, vMsg.CurrIntegral);
		CEventManager.Instance.FireEvent(EEventType.Event_WarPetLevelUp, vMsg.Guid);
	}
}
