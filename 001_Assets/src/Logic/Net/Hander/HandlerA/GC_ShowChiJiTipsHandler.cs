/*
 * Fires Event_ChijiTips with StrId and two optional parameters. An unspecified intParam becomes
 * -1, and an unspecified StrParam becomes an empty string, so listeners always receive both
 * values.
 */
namespace Shark
{
	public class GC_ShowChiJiTipsHandler
	{
		public static void Execute(object msg)
		{
			GC_ShowChiJiTips gc_ShowChiJiTips = msg as GC_ShowChiJiTips;
			if (gc_ShowChiJiTips == null)
			{
				return;
			}
			int intParam = -1;
			if (gc_ShowChiJiTips.intParamSpecified)
			{
				intParam = gc_ShowChiJiTips.intParam;
			}
			string strParam = "";
			if (gc_ShowChiJiTips.StrParamSpecified)
			{
				strParam = gc_ShowChiJiTips.StrParam;
			}
			CEventManager.Instance.FireEvent<string, string, int>(EEventType.Event_ChijiTips, gc_ShowChiJiTips.StrId, strParam, intParam, null);
		}
	}
}
