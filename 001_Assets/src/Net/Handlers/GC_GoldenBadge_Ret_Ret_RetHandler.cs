using System.Collections.Generic;
using Shark;

// 金徽章: 徽章数据; 客户端里没有金徽章界面, 升级/激活成功 (Action 非 0) 时提示所得的徽章等级
public class GC_GoldenBadge_Ret_Ret_RetHandler
{
	public static void Execute(object msg)
	{
		GC_GoldenBadge_Ret vMsg = msg as GC_GoldenBadge_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.Action == 0)
		{
			return;
		}
		SMDGoldenBadgeData badge = vMsg.DataList.Find(d => d.Id == vMsg.Param);
		if (badge != null)
		{
			MessageTipManager.ShowTips(Utils.GetLvlString(badge.Level, true));
		}
	}
}
