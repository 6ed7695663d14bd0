/*
 * Shows an equipment tip for a drop notice item at the stored chat link position.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

public class GC_LookNoticeEquip_Ret_Handler
{
	public static void Execute(object msg)
	{
		GC_LookNoticeEquip_Ret gC_LookNoticeEquip_Ret = msg as GC_LookNoticeEquip_Ret;
		if (gC_LookNoticeEquip_Ret != null)
		{
			ShowItem showItem = new ShowItem(gC_LookNoticeEquip_Ret.Equip);
			// A positive x sets isUrlOnRight, and its negation goes to the tip call. An x of
			// exactly 0 counts as not right.
			bool isUrlOnRight = GameManager.gameManager.PlayerDataPool.ChatUrlPosition.x > 0f;
			Singleton<TipsManager>.Instance.ShowCommonEquipTips(GameManager.gameManager.PlayerDataPool.ChatUrlPosition, !isUrlOnRight, null, bNeedBtn: false, bWarehouse: false, null, bIsOther: false, showItem);
		}
	}
}
