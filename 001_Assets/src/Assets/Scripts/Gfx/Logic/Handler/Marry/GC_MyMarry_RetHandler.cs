/*
 * Maps the Ret_Type of a GC_MyMarry_Ret to feedback. Most values show a fixed tip, and 13 opens
 * the wedding invitation panel. Types 6, 11 and 14, like any unlisted value, show nothing.
 */
namespace Shark
{
	/// <summary>
	/// 我求婚对方返回
	/// </summary>
	public class GC_MyMarry_RetHandler
	{
		public static void Execute(object msg)
		{
			GC_MyMarry_Ret vMsg = msg as GC_MyMarry_Ret;
			if (vMsg == null)
			{
				return;
			}
			switch (vMsg.Ret_Type)
			{
				case 1:
					MessageTipManager.ShowTips(34510);
					break;
				case 2:
					MessageTipManager.ShowTips(34503);
					break;
				case 3:
					MessageTipManager.ShowTips(34534);
					break;
				case 4:
					MessageTipManager.ShowTips(34532);
					break;
				case 5:
					MessageTipManager.ShowTips(34533);
					break;
				case 6:
				case 11:
				case 14:
					break;
				case 7:
					MessageTipManager.ShowTips(34535);
					break;
				case 9:
					MessageTipManager.ShowTips(34537);
					break;
				case 10:
					MessageTipManager.ShowTips(34501);
					break;
				// The cases are not in numeric order; 8 comes after 10, so check the whole switch
				// before adding a value.
				case 8:
					MessageTipManager.ShowTips(34502);
					break;
				case 12:
					MessageTipManager.ShowTips(34511);
					break;
				case 13:
					UIManager.ShowUI(UIInfo.PopWeddingInvitationPanel);
					break;
			}
		}
	}
}
