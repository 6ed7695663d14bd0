using Shark;

// The answer to changing an idle-combat (GuaJi) setting: GuajiSetValue holds every setting as one bit; it is kept
// (GameManager.IsGuaJiOpen reads it) and the settings panels redraw the one of this Type.
public class GC_GuaJiSet_Ret_Handler
{
	public static void Execute(object msg)
	{
		GC_GuaJiSet_Ret vMsg = msg as GC_GuaJiSet_Ret;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.GuaJiSetValue = vMsg.GuajiSetValue;
		CEventManager.Instance.FireEvent<int, int>(EEventType.Event_UpdateGuaJiSet, vMsg.Type, vMsg.GuajiSetValue);
	}
}
