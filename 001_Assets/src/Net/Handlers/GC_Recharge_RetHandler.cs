/*
 * Treats a null or empty ret, or the string "0", as success; any other ret returns early. On
 * success, four recharge displays are told to refresh. For example, ret "1" fires nothing.
 */
using System.Collections.Generic;
using Shark;

// 充值: 下单结果 (ret 为空或 "0" 表示成功), 刷新充值相关界面
public class GC_Recharge_RetHandler
{
	public static void Execute(object msg)
	{
		GC_Recharge_Ret vMsg = msg as GC_Recharge_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (!string.IsNullOrEmpty(vMsg.ret) && vMsg.ret != "0")
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_RefreshDailyRecharge);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateFirstRecharge);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateXianYuRecharge);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateRechargeAndConsumePanel);
	}
}
