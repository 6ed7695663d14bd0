using Shark;

// An egg-smashing / drum activity's state and records: the activity data keeps them and the activity's UI redraws its list and records.
public class GC_ActivityZaDan_RetHandler
{
	public static void Execute(object msg)
	{
		GC_ActivityZaDan_Ret vMsg = msg as GC_ActivityZaDan_Ret;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.ActivityZaDanData.SetActivityZaDanDataByMessage(vMsg);
		if (vMsg.DataSpecified)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_ActivityZaDanList);
			CEventManager.Instance.FireEvent(EEventType.Event_ActivityZaDanFreeUpdate);
			CEventManager.Instance.FireEvent(EEventType.Event_ActivityZaDanAwardUpdate);
			CEventManager.Instance.FireEvent(EEventType.Event_ActivityZaDanRedPointUpdate);
		}
		if (vMsg.RecordSpecified)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_ActivityZaDanRecordUpdate);
		}
	}
}
