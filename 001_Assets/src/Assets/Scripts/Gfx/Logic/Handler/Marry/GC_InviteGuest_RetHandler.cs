/*
 * Shows a tip for Ret_Type 2, 3 or 4 of a GC_InviteGuest_Ret. Any other value, such as 1, shows
 * nothing.
 */
namespace Shark
{
	/// <summary>
	/// 邀请婚礼宾客
	/// </summary>
	public class GC_InviteGuest_RetHandler
	{
		public static void Execute(object msg)
		{
			GC_InviteGuest_Ret vMsg = msg as GC_InviteGuest_Ret;
			if (vMsg == null)
			{
				return;
			}
			switch (vMsg.Ret_Type)
			{
				case 2:
					MessageTipManager.ShowTips(34515);
					break;
				case 3:
					MessageTipManager.ShowTips(34577);
					break;
				case 4:
					MessageTipManager.ShowTips(34514);
					break;
			}
		}
	}
}
