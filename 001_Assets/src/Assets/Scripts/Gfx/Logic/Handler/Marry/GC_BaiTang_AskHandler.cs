/*
 * Starts MarryManager.BaiTang only when PartnerGuid is above zero; the divorce handler resets it
 * to -1.
 */
namespace Shark
{
	/// <summary>
	/// 拜堂询问
	/// </summary>
	public class GC_BaiTang_AskHandler
	{
		public static void Execute(object msg)
		{
			GC_BaiTang_Ask vMsg = msg as GC_BaiTang_Ask;
			if(vMsg == null)
			{
				return;
			}
			if(GameManager.gameManager.PlayerDataPool.PartnerGuid >0)
			{
				GameManager.gameManager.MarryManager.BaiTang();
			}
		}
	}
}
