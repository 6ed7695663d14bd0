/*
 * Turns an end-of-match panel message into Event_CloseChiJiUI, carrying stage, rank, kill count,
 * start time and bFlag in that order. ChiJiPlayerInfo is a plain per-player record of guid, kills,
 * death, names and combat power.
 */
using Common;

namespace Shark
{
	public class ChiJiPlayerInfo
	{
		public long PlayerGuid;

		public int KillNum;

		public bool IsDie;

		public string WorldName;

		public string PlayerName;

		public bool IsRuMo;

		public long CombatPower;
	}

	public class GC_ShowChiJiEndPanel_Handler
	{
		public static void Execute(object msg)
		{
			GC_ShowChiJiEndPanel gC_ShowChiJiEndPanel = msg as GC_ShowChiJiEndPanel;
			if (gC_ShowChiJiEndPanel == null)
			{
				return;
			}
			CEventManager.Instance.FireEvent(EEventType.Event_CloseChiJiUI, gC_ShowChiJiEndPanel.Stage, gC_ShowChiJiEndPanel.Rank, gC_ShowChiJiEndPanel.KillNum, gC_ShowChiJiEndPanel.StartTime, gC_ShowChiJiEndPanel.bFlag);
		}
	}
}
