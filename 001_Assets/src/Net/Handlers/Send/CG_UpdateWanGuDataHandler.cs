/*
 * Sends a request with no fields for the WanGu activity data.
 */
using Shark;

// 万古奇宝: 请求活动数据 (回复 GC_UpdateWanGuData)
public class CG_UpdateWanGuDataHandler
{
	public static void Execute()
	{
		CG_UpdateWanGuData msg = new CG_UpdateWanGuData();
		NetworkSystem.Instance.SendMessage(msg);
	}
}
