using Shark;

// A realm practice levelled up: its level is kept in the realm data and the practice panel shows the level-up.
public class GC_RealmPracticeHandler
{
	public static void Execute(object msg)
	{
		GC_RealmPractice vMsg = msg as GC_RealmPractice;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.RealmData.UpdateRealmPracticeData(vMsg.RealmPracticeId, vMsg.RealmPracticeLevel);
		CEventManager.Instance.FireEvent<int, int>(EEventType.Event_UpdateRealmPracticePanel, vMsg.RealmPracticeId, vMsg.RealmPracticeLevel);
	}
}
