/*
 * Reacts to GC_BuyXHLevelUpCount_Req by firing four refresh events for the PeiYang, HuanHua and
 * star soul red points and the star soul panel; no player data changes here.
 */
using Games.GlobeDefine;
using Shark;

public class GC_BuyXHLevelUpCount_ReqHandler
{
	public static void Execute(object msg)
	{
		GC_BuyXHLevelUpCount_Req vMsg = msg as GC_BuyXHLevelUpCount_Req;
		if (vMsg == null)
		{
			return;
		}

		CEventManager.Instance.FireEvent(EEventType.Event_CheckPeiYangRedPoint);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdataStarSoulPanel);
		CEventManager.Instance.FireEvent(EEventType.Event_CheckHuanHuaRedPoint);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateStarSoulRedPoint);
	}
}
