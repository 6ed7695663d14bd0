using Shark;

// The answer to making (Type 1) or practising (Type 2) a battle armour (ZhanJia) piece: the piece's new level data and
// the points left are kept, and the training panel and the armour's main panel redraw (with the level-up effect).
public class GC_ZhanJiaMakeOrPracticeHandler
{
	public static void Execute(object msg)
	{
		GC_ZhanJiaMakeOrPractice vMsg = msg as GC_ZhanJiaMakeOrPractice;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.ZhanJiaData.ZhanJiaMakeOrPractice(vMsg.Type, (int)vMsg.CurrIntegral, vMsg.LevelData);
		CEventManager.Instance.FireEvent<bool, int, SMDLevelData, int>(EEventType.Event_ZhanJiaTrainUpdate, vMsg.IsLevelUp, vMsg.Type, vMsg.LevelData, vMsg.LevelData.EquipPosition);
		CEventManager.Instance.FireEvent(EEventType.Event_ZhanJiaTrainUpdateMain);
	}
}
