/*
 * Reacts to a backpack-full reply for a reward. When the award status is nonzero and the function
 * type is 1, it refreshes the daily gift and VIP red point. It then opens UI 265 and sends it the
 * VIP day gift IDs and counts for the player's VIP level.
 */
using System;
using System.Collections.Generic;
using hotfix.FB;
using Shark;

public class GC_BackPackFullRetHandler
{
	public static void Execute(object msg)
	{
		GC_BackPackFullRet gc_BackPackFullRet = msg as GC_BackPackFullRet;
		if (gc_BackPackFullRet == null)
		{
			return;
		}
		if (gc_BackPackFullRet.AwardStatus == 0)
		{
			return;
		}
		if (gc_BackPackFullRet.FunctionType == 1)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateDailyGiftInfo, null);
			CEventManager.Instance.FireEvent<bool>(EEventType.Event_VipDayGiftRedPoint, true, null);
			// With no table row for this VIP level, the events above still fire but the UI is not
			// opened.
			FB_VipDayGift dataById = FB_VipDayGiftProvider.Instance.GetDataById((int)GameManager.gameManager.PlayerDataPool.VipLvl);
			if (dataById != null)
			{
				UIManager.ShowUI(265, delegate(bool bSyncc, object[] vParams)
				{
					CEventManager.Instance.FireEvent<List<int>, List<int>>(EEventType.Event_ShowGetVipDayGifts, FBTools.GetListInt(new FBTools.DelegateGetListValue(dataById.GetDayGiftIDList), dataById.DayGiftIDListLength), FBTools.GetListInt(new FBTools.DelegateGetListValue(dataById.GetDayGiftNumList), dataById.DayGiftNumListLength), null);
				}, Array.Empty<object>());
			}
		}
	}
}
