/*
 * Raises Event_UpdateHunLiStage with the vInfo of a GC_UpdateYuYueList_Ret; nothing is stored
 * here.
 */
namespace Shark
{
	/// <summary>
	/// 婚礼议程返回
	/// </summary>
	public class GC_UpdateYuYueList_RetHandler
	{
		public static void Execute(object msg)
		{
			GC_UpdateYuYueList_Ret vMsg = msg as GC_UpdateYuYueList_Ret;
			if (vMsg == null)
			{
				return;
			}
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateHunLiStage, vMsg.vInfo);
		}
	}
}
