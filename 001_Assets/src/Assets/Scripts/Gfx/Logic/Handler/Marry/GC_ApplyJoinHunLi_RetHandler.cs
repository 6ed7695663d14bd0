/*
 * Shows a tip chosen by the Ret_Type of a GC_ApplyJoinHunLi_Ret. Types 2 and 5 share tip 34530,
 * and any unlisted type, including 1, shows nothing.
 */
namespace Shark
{
	/// <summary>
	/// 玩家申请加入 成功/失败
	/// </summary>
	public class GC_ApplyJoinHunLi_RetHandler
	{
		public static void Execute(object msg)
		{
			GC_ApplyJoinHunLi_Ret vMsg = msg as GC_ApplyJoinHunLi_Ret;
			if (vMsg == null)
			{
				return;
			}
			switch (vMsg.Ret_Type)
			{
				case 3:
					MessageTipManager.ShowTips(34529);
					break;
				case 4:
					MessageTipManager.ShowTips(34514);
					break;
				case 5:
					MessageTipManager.ShowTips(34530);
					break;
				case 2:
					MessageTipManager.ShowTips(34530);
					break;
			}
		}
	}
}
