/*
 * Applies the star soul level and experience sent after the GuaJi devour and, when the server
 * asks, posts a personal chat message with the equip count, devoured experience and new level.
 */
using SDataDefine;
using Shark;

class GC_EquipTunSHiByGuaJi_Ret_Handler
{
	public static void Execute(object msg)
	{
		GC_EquipTunSHiByGuaJi_Ret vMsg = msg as GC_EquipTunSHiByGuaJi_Ret;
		if (vMsg == null)
		{
			return;
		}

		StarSoulData starSoulData = GameManager.gameManager.PlayerDataPool.StarSoulData;
		if(starSoulData == null)
        {
			return;
		}

		starSoulData.SetLevelAnExp(vMsg.CurLvl, vMsg.CurExp);

		if (vMsg.bSendMessageSpecified && vMsg.bSendMessage)
		{
			GameManager.gameManager.ChatManager.AddPersonMessage(ESystemMessageType.SingleOfflineAddXingHun, vMsg.EquipCount, vMsg.TunShiExp, vMsg.CurLvl);
		}
	}
}
