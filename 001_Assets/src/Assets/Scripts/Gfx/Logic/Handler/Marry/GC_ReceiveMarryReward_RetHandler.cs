/*
 * Passes the MarryRewardState from a GC_ReceiveMarryReward message to the marry data's
 * UpdateMarryRewardList.
 */
namespace Shark
{
	/// <summary>
	/// 领取婚姻任务奖励
	/// </summary>
	public class GC_ReceiveMarryReward_RetHandler
	{
		public static void Execute(object msg)
		{
			GC_ReceiveMarryReward vMsg = msg as GC_ReceiveMarryReward;
			if (vMsg == null)
			{
				return;
			}
		    GameManager.gameManager.PlayerDataPool.MarryBaseData.UpdateMarryRewardList(vMsg.MarryRewardState);
		}
	}
}
