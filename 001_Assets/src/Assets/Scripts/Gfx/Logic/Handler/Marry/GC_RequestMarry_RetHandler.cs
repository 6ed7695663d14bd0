/*
 * Shows tip 34509 for Ret_Type 17; type 16 and any other value give no feedback.
 */
namespace Shark
{
	/// <summary>
	/// 求婚返回
	/// </summary>
	public class GC_RequestMarry_RetHandler
	{
		public static void Execute(object msg)
		{
			GC_RequestMarry_Ret vMsg = msg as GC_RequestMarry_Ret;
			if (vMsg == null)
			{
				return;
			}
			switch (vMsg.Ret_Type)
			{
				case 16:
					break;
				case 17:
					MessageTipManager.ShowTips(34509);
					break;
			}
		}
	}
}
