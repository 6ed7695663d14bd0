using Shark;

// A destiny patch levelled up: its data replaced in the chart, and the chart shows the level-up.
public class GC_LevelUpDestiny_RetHandler
{
	public static void Execute(object msg)
	{
		GC_LevelUpDestiny vMsg = msg as GC_LevelUpDestiny;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.TheDestinyManager.UpdateNatalChatLevel(vMsg.LevelUpData.Id, vMsg.LevelUpData);
		CEventManager.Instance.FireEvent<bool>(EEventType.Event_DestinyNatalUpdateLevel, true);
	}
}
