/*
 * Maps the Ret_Type of a GC_AddWeddingMaxNum_Ret to feedback. Types 1 and 3 show tips, type 2
 * opens the wedding invitation panel, and type 4 or any other value does nothing.
 */
namespace Shark
{
	/// <summary>
	/// 普通提升宾客上限
	/// </summary>
	public class GC_AddWeddingMaxNum_RetHandler
	{
		public static void Execute(object msg)
		{
			GC_AddWeddingMaxNum_Ret vMsg = msg as GC_AddWeddingMaxNum_Ret;
			if (vMsg == null)
			{
				return;
			}
			//1: 钻石不足
			//2: 没有婚礼
			//3: 超出上线了
			//4: 提升成功
			switch (vMsg.Ret_Type)
			{
				case 1:
					MessageTipManager.ShowTips(34513);
					break;
				case 2:
					UIManager.ShowUI(UIInfo.PopWeddingInvitationPanel);
					break;
				case 3:
					MessageTipManager.ShowTips(34576);
					break;
				case 4:
					break;
			}
		}
	}
}
