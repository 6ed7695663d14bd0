/*
 * Forwards the Time from a GC_ChiJiStartcountDown message as the int argument of
 * Event_KuaFuChiJiStart.
 */
namespace Shark
{
	public class GC_ChiJiStartCountDown_Handler
	{
		public static void Execute(object msg)
		{
			GC_ChiJiStartcountDown gc_ChiJiStartcountDown = msg as GC_ChiJiStartcountDown;
			if (gc_ChiJiStartcountDown == null)
			{
				return;
			}
			CEventManager.Instance.FireEvent<int>(EEventType.Event_KuaFuChiJiStart, gc_ChiJiStartcountDown.Time, null);
		}
	}
}
