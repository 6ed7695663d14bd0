/*
 * Raises Event_UpdateDorveraFaBoss and passes the whole GC_GetGongChengBossInfo_Ret message rather
 * than single fields.
 */
namespace Shark
{
	public class GC_GetGongChengBossInfo_Ret_Handler
	{
		public static void Execute(object msg)
		{
			GC_GetGongChengBossInfo_Ret vMsg = msg as GC_GetGongChengBossInfo_Ret;
			if (vMsg == null)
			{
				return;
			}
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateDorveraFaBoss, vMsg);
		}
	}
}
