/*
 * When a level-up reply succeeds, writes the new level and experience for one slot into the
 * player's data. It then tells the panel which slot changed and whether its level moved.
 */
using System.Collections.Generic;
using Shark;

// 神器: 升级结果 (Ret 0 成功), 第 Index 个神器的新等级与经验
public class GC_LevelUpGodEngineryHandler
{
	public static void Execute(object msg)
	{
		GC_LevelUpGodEnginery_Ret vMsg = msg as GC_LevelUpGodEnginery_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.Ret != 0)
		{
			return;
		}
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		// An index outside the stored level list is dropped before any write.
		if (vMsg.Index < 0 || vMsg.Index >= pool.GodEngineryLvl.Count)
		{
			return;
		}
		// Compared before the write. Going from level 3 to 4 gives true; the same level with only
		// more experience gives false.
		bool levelUp = pool.GodEngineryLvl[vMsg.Index] != vMsg.Lvl;
		pool.GodEngineryLvl[vMsg.Index] = vMsg.Lvl;
		pool.GodEngineryExp[vMsg.Index] = vMsg.Exp;
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateGodEngineryPanel, vMsg.Index, levelUp);
	}
}
