/*
 * Shows a tip for Ret_Type 3, 2 or 1 of a GC_UpdateMarryBinKeInfo, checked as an else-if chain.
 * Any other value shows nothing.
 */
namespace Shark
{
	/// <summary>
	/// 婚礼邀请宾客返回
	/// </summary>
	public class GC_UpdateMarryBinKeInfoHandler
	{
		public static void Execute(object msg)
		{
            GC_UpdateMarryBinKeInfo vMsg = msg as GC_UpdateMarryBinKeInfo;
			if (vMsg == null)
			{
				return;
			}
			if(vMsg.Ret_Type == 3)//邀请成功
			{
				MessageTipManager.ShowTips(34575);
			}
			else if(vMsg.Ret_Type == 2)//婚礼不存在
			{
				MessageTipManager.ShowTips(3200);
			}
			else if(vMsg.Ret_Type == 1)//宾客已经在婚礼中
			{
				MessageTipManager.ShowTips(34514);
			}
		}
	}
}
