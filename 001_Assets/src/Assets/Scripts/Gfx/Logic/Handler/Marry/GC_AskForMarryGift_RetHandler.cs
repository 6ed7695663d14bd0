/*
 * For message type 2 or 1, queues the OpenWenYuTiShi2 or OpenWenYuTiShi function event. The event
 * is queued only when it is not already in the current list, so the same prompt is not queued
 * twice. Any other type is ignored.
 */
using Shark;

namespace Shark
{
/// <summary>
/// 询问打开界面
/// </summary>
public class GC_AskForMarryGift_RetHandler {
	public static void Execute(object msg)
	{
		GC_AskForMarryGift vMsg = msg as GC_AskForMarryGift;
		if(vMsg == null)
		{
			return;
		}
		if(vMsg.type == 2)
		{
		    if(!GameManager.gameManager.FuncEventManager.IsContainsCurList(OpenFuncType.OpenWenYuTiShi2))
		    {
		        GameManager.gameManager.FuncEventManager.AddCacheEventQueue(OpenFuncType.OpenWenYuTiShi2);
                return;
		    }
		}
		else if(vMsg.type == 1)
		{
		    if(!GameManager.gameManager.FuncEventManager.IsContainsCurList(OpenFuncType.OpenWenYuTiShi))
		    {
		        GameManager.gameManager.FuncEventManager.AddCacheEventQueue(OpenFuncType.OpenWenYuTiShi);
		    }
		}
	}
}
}
