/*
 * Fires Event_ChiJiRuMoTime for any GC_UpdateRuMoInfo message and reads none of its fields.
 */
namespace Shark
{
	public class GC_UpdateRuMoInfo_Handler
	{
		public static void Execute(object msg)
		{
			if (!(msg is GC_UpdateRuMoInfo))
			{
				return;
			}
			CEventManager.Instance.FireEvent(EEventType.Event_ChiJiRuMoTime, null);
		}
	}
}
