using Shark;

// The running ChickenLittle match's scores: handed to the cross-server activity panel.
public class GC_ChickenLittlePlayingSyncHandler
{
	public static void Execute(object msg)
	{
		GC_ChickenLittlePlayingSync vMsg = msg as GC_ChickenLittlePlayingSync;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent<GC_ChickenLittlePlayingSync>(EEventType.Event_UpdateKuaFuPoint, vMsg);
	}
}
