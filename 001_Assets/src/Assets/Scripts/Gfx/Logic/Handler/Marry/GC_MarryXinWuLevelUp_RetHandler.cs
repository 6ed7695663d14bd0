/*
 * Hands the whole GC_MarryXinWuLevelUp_Ret to UpdateMarryXinWuInfo, then raises
 * Event_UpdateMarryTabRedPoint after the data is updated.
 */
using Shark;

namespace Shark
{
/// <summary>
/// 情侣心悟升级返回
/// </summary>
public class GC_MarryXinWuLevelUp_RetHandler {
	public static void Execute(object msg)
	{
		GC_MarryXinWuLevelUp_Ret vMsg = msg as GC_MarryXinWuLevelUp_Ret;
		if(vMsg == null)
		{
			return;
		}
	    GameManager.gameManager.PlayerDataPool.MarryBaseData.UpdateMarryXinWuInfo(vMsg);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateMarryTabRedPoint);
	}
}
}
