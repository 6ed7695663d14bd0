/*
 * Sends a request to grab the red package at nIndex.
 */
using Shark;

// 红包活动: 抢第 nIndex 个红包
public class CG_GetRedPackageHandler
{
	public static void Execute(int nIndex)
	{
		CG_GetRedPackage msg = new CG_GetRedPackage();
		msg.RedPackageIndex = nIndex;
		NetworkSystem.Instance.SendMessage(msg);
	}
}
