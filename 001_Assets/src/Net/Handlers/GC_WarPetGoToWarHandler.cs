/*
 * Sets SelectId to the war pet the server sends out and fires Event_AddWarPet with false; a Guid
 * not found in WarPetData is ignored.
 */
using System.Collections.Generic;
using Shark;

// 战宠: 出战的战宠变更
public class GC_WarPetGoToWarHandler
{
	public static void Execute(object msg)
	{
		GC_WarPetGoToWar vMsg = msg as GC_WarPetGoToWar;
		if (vMsg == null)
		{
			return;
		}
		WarPetData data = GameManager.gameManager.PlayerDataPool.WarPetData;
		if (data.GetWarPetUnitByGuid(vMsg.Guid) == null)
		{
			return;
		}
		data.SelectId = vMsg.Guid;
		CEventManager.Instance.FireEvent(EEventType.Event_AddWarPet, false);
	}
}
