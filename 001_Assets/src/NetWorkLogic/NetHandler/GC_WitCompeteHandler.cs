using Shark;

// The wit contest's current question and stage: handed to the open contest UI.
public class GC_WitCompeteHandler
{
	public static void Execute(object msg)
	{
		GC_WitCompete vMsg = msg as GC_WitCompete;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent<GC_WitCompete>(EEventType.Event_GetQuestionData, vMsg);
	}
}
