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
			int num = 0;
			int num2 = 0;
			int num3 = 0;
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
					num = GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].KillNum;
				}
				if (!GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].IsDie)
				{
					num3++;
				}
			}
			int num4 = 0;
			if (num2 == 0)
			{
				num4 = BitOperator.SetBitFlag(num4, 1, true);
			}
			if (Singleton<ObjManager>.Instance.MainPlayer.GUID == gc_ChiJiPlayerDie.FirstKillGuid)
			{
				num4 = BitOperator.SetBitFlag(num4, 4, true);
			}
			if (num >= 15)
			{
				num4 = BitOperator.SetBitFlag(num4, 2, true);
			}
			if (num == 0 && ServerTimeHelper.CurServerTime - gc_ChiJiPlayerDie.StartTime >= 240000L)
			{
				num4 = BitOperator.SetBitFlag(num4, 3, true);
			}
			if (num3 == 1)
			{
				num4 = BitOperator.SetBitFlag(num4, 0, true);
			}
			CEventManager.Instance.FireEvent(EEventType.Event_InitKuaFuChiJi, null);
		}
	}
}
