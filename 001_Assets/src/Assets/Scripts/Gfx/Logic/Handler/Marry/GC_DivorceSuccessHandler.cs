/*
 * Clears partner data for both people named in a GC_DivorceSuccess, checking the receiver and the
 * sender GUID whenever each is specified. A GUID equal to the main player's resets PartnerName to
 * empty and PartnerGuid to -1, then redraws the name board. Any other GUID clears the head-info
 * partner of that player, but only if the player is found in the scene. Nothing happens without a
 * main player.
 */
using Games.LogicObj;

namespace Shark
{
	/// <summary>
	/// 离婚成功返回协议
	/// </summary>
	public class GC_DivorceSuccessHandlere
	{
		public static void Execute(object msg)
		{
			GC_DivorceSuccess vMsg = msg as GC_DivorceSuccess;
			if (vMsg == null)
			{
				return;
			}
			Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
			if (mainPlayer == null)
			{
				return;
			}
			Obj_OtherPlayer player = null;
			if (vMsg.lRecGuidSpecified)
			{
				if (vMsg.lRecGuid == mainPlayer.GUID)
				{
					GameManager.gameManager.PlayerDataPool.PartnerName = "";
					GameManager.gameManager.PlayerDataPool.PartnerGuid = -1;
					mainPlayer.ShowNameBoard();
				}
				else
				{
					player = ObjManager.Instance.FindOtherPlayerInScene(vMsg.lRecGuid);
					if (player != null)
					{
						player.m_playerHeadInfo.ClearPartner();
					}
				}
			}
			player = null;
			if (vMsg.lSenderGuidSpecified)
			{
				if (vMsg.lSenderGuid == mainPlayer.GUID)//如果是我主动离婚
				{
					GameManager.gameManager.PlayerDataPool.PartnerName = "";
					GameManager.gameManager.PlayerDataPool.PartnerGuid = -1;
					mainPlayer.ShowNameBoard();
				}
				else//不是我，对方离婚了
				{
					player = ObjManager.Instance.FindOtherPlayerInScene(vMsg.lSenderGuid);
					if (player != null)
					{
						player.m_playerHeadInfo.ClearPartner();
					}
				}
			}
		}
	}
}
