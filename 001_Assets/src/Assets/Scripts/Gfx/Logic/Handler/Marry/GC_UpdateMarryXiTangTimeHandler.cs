/*
 * Raises Event_OpenMarrySceneUI first, then Event_UpdateXiTangTime with the long Value, so the
 * scene UI is asked to open before the time arrives.
 */
namespace Shark
{
	/// <summary>
	/// 更新喜糖时间
	/// </summary>
	public class GC_UpdateMarryXiTangTimeHandler
	{
		public static void Execute(object msg)
		{
			GC_UpdateMarryXiTangTime vMsg = msg as GC_UpdateMarryXiTangTime;
			if (vMsg == null)
			{
				return;
			}
			CEventManager.Instance.FireEvent(EEventType.Event_OpenMarrySceneUI);
			CEventManager.Instance.FireEvent<long>(EEventType.Event_UpdateXiTangTime, vMsg.Value);
		}
	}
}
