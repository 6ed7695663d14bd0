/*
 * Hands the message's cooldown list to CoolDownData.FillData. Nothing else is updated and no event
 * is fired.
 */
using System.Collections.Generic;
using Shark;

// 冷却: 各冷却项 (CoolDownData 供 GetCdTimeLeft 查询)
public class GCUpdateCooldownHandler
{
	public static void Execute(object msg)
	{
		GC_UpdateCoolDown vMsg = msg as GC_UpdateCoolDown;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.CoolDownData.FillData(vMsg.m_CdData);
	}
}
