using Shark;

// The stage reached in the XiLian copy scene: shown on the copy scene's stage panel.
public class GC_XiLianFuBenStageHandler
{
	public static void Execute(object msg)
	{
		GC_XiLianFuBenStage vMsg = msg as GC_XiLianFuBenStage;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdateXiLianFuBenStage, vMsg.Stage);
	}
}
