/*
 * On Ret_Type 1, closes WeddingActivityPanel and opens ActivityYuYueSuccessPanel, then raises
 * Event_UpdateYuYueChengGongPanel with the HunLiId once that panel is shown. Types 2 and 3 show
 * tips, and other values do nothing.
 */
namespace Shark
{
	/// <summary>
	/// 预约演出返回
	/// </summary>
	public class GC_OrderWedding_RetHandler
	{
		public static void Execute(object msg)
		{
			GC_OrderWedding_Ret vMsg = msg as GC_OrderWedding_Ret;
			if (vMsg == null)
			{
				return;
			}
			switch (vMsg.Ret_Type)
			{
				case 1:
					UIManager.CloseUI(UIInfo.WeddingActivityPanel);
					UIManager.ShowUI(UIInfo.ActivityYuYueSuccessPanel, (bSync, vParams) =>
					{
						CEventManager.Instance.FireEvent(EEventType.Event_UpdateYuYueChengGongPanel, vMsg.HunLiId);
					});
					break;
				case 2:
					MessageTipManager.ShowTips(34567);
					break;
				case 3:
					MessageTipManager.ShowTips(34504);
					break;
			}
		}
	}
}
