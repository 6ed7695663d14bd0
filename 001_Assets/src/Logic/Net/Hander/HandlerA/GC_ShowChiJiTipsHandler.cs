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
			int num = -1;
			if (gc_ShowChiJiTips.intParamSpecified)
			{
				num = gc_ShowChiJiTips.intParam;
			}
			string text = "";
			if (gc_ShowChiJiTips.StrParamSpecified)
			{
				text = gc_ShowChiJiTips.StrParam;
			}
			CEventManager.Instance.FireEvent<string, string, int>(EEventType.Event_ChijiTips, gc_ShowChiJiTips.StrId, text, num, null);
		}
	}
}
