/*
 * Raises Event_UpdateBaiTang with the message's Value and stores nothing itself.
 */
namespace Shark
{
	/// <summary>
	/// 更新拜堂时间
	/// </summary>
	public class GC_UpdateMarryBaiTangHandler
	{
		public static void Execute(object msg)
		{
			GC_UpdateMarryBaiTang vMsg = msg as GC_UpdateMarryBaiTang;
			if (vMsg == null)
			{
				return;
			}
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateBaiTang, vMsg.Value);
		}
	}
}
