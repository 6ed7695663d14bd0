/*
 * On a GC_ChiJiPlayerDie message, updates the shared ChiJiPlayerList: it marks the dead player,
 * adds a kill to the killer, reads the main player's kill count and counts the survivors. It then
 * builds a bit mask and fires Event_InitKuaFuChiJi so listeners reread the list.
 */
namespace Shark
{
	public class GC_ChiJiPlayerDie_Handler
	{
		public static void Execute(object msg)
		{
			GC_ChiJiPlayerDie gc_ChiJiPlayerDie = msg as GC_ChiJiPlayerDie;
			if (gc_ChiJiPlayerDie == null)
			{
				return;
			}
			int myKillNum = 0;
			int num2 = 0;
			int aliveCount = 0;
			// A single pass makes every update. An entry's IsDie is set before it is counted as
			// alive, so the dead player is already excluded. The killer's increment also comes
			// before the main-player read, so a kill by the main player is included in myKillNum.
			for (int i = 0; i < GameManager.gameManager.PlayerDataPool.ChiJiPlayerList.Count; i++)
			{
				if (GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].PlayerGuid == gc_ChiJiPlayerDie.DiePlayerGuild)
				{
					GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].IsDie = true;
				}
				if (GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].PlayerGuid == gc_ChiJiPlayerDie.KillPlayerGuid)
				{
					GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].KillNum++;
				}
				if (GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].PlayerGuid == Singleton<ObjManager>.Instance.MainPlayer.GUID)
				{
					myKillNum = GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].KillNum;
				}
				if (!GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].IsDie)
				{
					aliveCount++;
				}
			}
			// Bits that get set: 1 while num2 is 0; 4 if the main player made the first kill; 2 at
			// 15 or more kills; 3 with no kills once at least 240000 server-time units have passed
			// since StartTime; 0 when exactly one player is alive.
			int flagBits = 0;
			if (num2 == 0)
			{
				flagBits = BitOperator.SetBitFlag(flagBits, 1, true);
			}
			if (Singleton<ObjManager>.Instance.MainPlayer.GUID == gc_ChiJiPlayerDie.FirstKillGuid)
			{
				flagBits = BitOperator.SetBitFlag(flagBits, 4, true);
			}
			if (myKillNum >= 15)
			{
				flagBits = BitOperator.SetBitFlag(flagBits, 2, true);
			}
			if (myKillNum == 0 && ServerTimeHelper.CurServerTime - gc_ChiJiPlayerDie.StartTime >= 240000L)
			{
				flagBits = BitOperator.SetBitFlag(flagBits, 3, true);
			}
			if (aliveCount == 1)
			{
				flagBits = BitOperator.SetBitFlag(flagBits, 0, true);
			}
			CEventManager.Instance.FireEvent(EEventType.Event_InitKuaFuChiJi, null);
		}
	}
}
