/*
 * Looks up the result id in the tips table and shows its text. An unknown id or empty text shows
 * nothing.
 */
using System.Collections.Generic;
using Shark;

// 操作结果: 按 OperateResultTips 表显示提示
public class GC_OperateResultHandler
{
	public static void Execute(object msg)
	{
		GC_OperateResult vMsg = msg as GC_OperateResult;
		if (vMsg == null)
		{
			return;
		}
		FB_OperateResultTips tips = FB_OperateResultTipsProvider.Instance.GetDataById(vMsg.OperateResultId);
		if (tips != null && !string.IsNullOrEmpty(tips.Tips))
		{
			MessageTipManager.ShowTips(tips.Tips);
		}
	}
}
