/*
 * Updates the marry daily mission and the reward data from a GC_MarryMissionData, each only when
 * its Specified flag shows it was sent. When reward data is sent, its MarryRewardState is also
 * passed to UpdateMarryRewardList.
 */
using Shark;

namespace Shark
{
/// <summary>
/// 婚姻日常任务返回
/// </summary>
public class GC_MarryMissionData_RetHandler {
	public static void Execute(object msg)
	{
		GC_MarryMissionData vMsg = msg as GC_MarryMissionData;
		if(vMsg == null)
		{
			return;
		}
		if(vMsg.MarryMissionDataSpecified)
		{
			GameManager.gameManager.PlayerDataPool.MarryBaseData.MarryDailyMission = vMsg.MarryMissionData;
		}
		if(vMsg.MarryRewardDataSpecified)
		{
			GameManager.gameManager.PlayerDataPool.MarryBaseData.MarryRewardData = vMsg.MarryRewardData;
		    GameManager.gameManager.PlayerDataPool.MarryBaseData.UpdateMarryRewardList(vMsg.MarryRewardData.MarryRewardState);
		}
	}
}
}
