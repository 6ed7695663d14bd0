/*
 * Rebuilds ChiJiPlayerList from a GC_InitChiJiPlayerList message, whose seven fields are parallel
 * lists that share the same index, then fires Event_InitKuaFuChiJi.
 */
namespace Shark
{
	public class GC_InitChiJiPlayerList_Handler
	{
		public static void Execute(object msg)
		{
			GC_InitChiJiPlayerList gc_InitChiJiPlayerList = msg as GC_InitChiJiPlayerList;
			if (gc_InitChiJiPlayerList == null)
			{
				return;
			}
			// Clearing first means a repeated message replaces the list instead of adding
			// duplicate players.
			GameManager.gameManager.PlayerDataPool.ChiJiPlayerList.Clear();
			// The Count of PlayerGuid drives the loop, so every other list must hold at least that
			// many entries.
			for (int i = 0; i < gc_InitChiJiPlayerList.PlayerGuid.Count; i++)
			{
				ChiJiPlayerInfo chiJiPlayerInfo = new ChiJiPlayerInfo();
				chiJiPlayerInfo.PlayerGuid = gc_InitChiJiPlayerList.PlayerGuid[i];
				chiJiPlayerInfo.PlayerName = gc_InitChiJiPlayerList.PlayerName[i];
				chiJiPlayerInfo.KillNum = gc_InitChiJiPlayerList.PlayerKillNum[i];
				chiJiPlayerInfo.IsDie = gc_InitChiJiPlayerList.PlayerIsDie[i];
				chiJiPlayerInfo.IsRuMo = gc_InitChiJiPlayerList.PlayerIsRuMo[i];
				chiJiPlayerInfo.WorldName = gc_InitChiJiPlayerList.PlayerWorldName[i];
				chiJiPlayerInfo.CombatPower = gc_InitChiJiPlayerList.PlayerCombatPower[i];
				GameManager.gameManager.PlayerDataPool.ChiJiPlayerList.Add(chiJiPlayerInfo);
			}
			CEventManager.Instance.FireEvent(EEventType.Event_InitKuaFuChiJi, null);
		}
	}
}
