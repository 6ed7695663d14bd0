/*
 * Replaces the marry shop list with the MarryShopData from a GC_MarryShopData message.
 */
namespace Shark
{
public class GC_MarryShopData_RetHandler {
	public static void Execute(object msg)
	{
		GC_MarryShopData vMsg = msg as GC_MarryShopData;
		if(vMsg == null)
		{
			return;
		}
	    GameManager.gameManager.PlayerDataPool.MarryBaseData.ShopDataList = vMsg.MarryShopData;
	}
}
}
