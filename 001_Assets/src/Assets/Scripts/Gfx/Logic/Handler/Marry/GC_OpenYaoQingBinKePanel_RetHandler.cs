/*
 * Saves the message's HunLiId as MyHunLiId and MaxNum as HunLiPeopleMaxNum, and only then opens
 * MarryYaoQingPanel, so both are set before it opens.
 */
namespace Shark
{
	/// <summary>
	/// 打开邀请宾客界面
	/// </summary>
	public class GC_OpenYaoQingBinKePanel_RetHandler
	{
		public static void Execute(object msg)
		{
			GC_OpenYaoQingBinKePanel_Ret vMsg = msg as GC_OpenYaoQingBinKePanel_Ret;
			if (vMsg == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.MyHunLiId = vMsg.HunLiId;
			GameManager.gameManager.PlayerDataPool.HunLiPeopleMaxNum = vMsg.MaxNum;
			UIManager.ShowUI(UIInfo.MarryYaoQingPanel);
		}
	}
}
