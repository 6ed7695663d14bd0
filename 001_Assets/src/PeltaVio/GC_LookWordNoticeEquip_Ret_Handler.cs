/*
 * Shows a tip, at the stored chat link position, for an item linked in a word notice. The first
 * non-null of Equip, ShenShouItem or WarPetEquipItem decides which tip opens. Each branch stores
 * that item in the player data pool before calling the tip. If all three are null, nothing is
 * shown.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

public class GC_LookWordNoticeEquip_Ret_Handler
{
	public static void Execute(object msg)
	{
		GC_LookWordNoticeEquip_Ret gC_LookWordNoticeEquip_Ret = msg as GC_LookWordNoticeEquip_Ret;
		if (gC_LookWordNoticeEquip_Ret != null)
		{
			ShowItem showItem = new ShowItem(gC_LookWordNoticeEquip_Ret.Equip);
			bool isUrlOnRight = GameManager.gameManager.PlayerDataPool.ChatUrlPosition.x > 0f;
			// Before either tip, IsOtherTips is set and the item is stored as TipItem, OtherEquip
			// and the other-tip equip. Equipment with an equip attribute row gets the equip tip;
			// anything else gets the common item tip.
			if (showItem.Equip != null)
			{
				GameManager.gameManager.OtherPlayerData.IsOtherTips = true;
				GameManager.gameManager.PlayerDataPool.TipItem = showItem.Equip;
				GameManager.gameManager.PlayerDataPool.OtherEquip = showItem;
				GameManager.gameManager.PlayerDataPool.SetOtherTipEquip(showItem);
				_ = showItem.Equip.GetCommonItemTab;
				if (showItem.Equip.GetEquipAttrTab != null)
				{
					Singleton<TipsManager>.Instance.ShowCommonEquipTips(GameManager.gameManager.PlayerDataPool.ChatUrlPosition, !isUrlOnRight, showItem.Equip);
				}
				else
				{
					Singleton<TipsManager>.Instance.ShowCommonItemTips(showItem.Equip, !isUrlOnRight, GameManager.gameManager.PlayerDataPool.ChatUrlPosition);
				}
			}
			else if (showItem.ShenShouItem != null)
			{
				// The item and its Id are stored first because ShowShenShouEquipTips takes only
				// position and side; the war pet branch works the same way.
				GameManager.gameManager.PlayerDataPool.TipShenShouEquipItem = showItem.ShenShouItem;
				GameManager.gameManager.PlayerDataPool.m_ShenShouEquipId = showItem.ShenShouItem.Id;
				Singleton<TipsManager>.Instance.ShowShenShouEquipTips(GameManager.gameManager.PlayerDataPool.ChatUrlPosition, !isUrlOnRight);
			}
			else if (showItem.WarPetEquipItem != null)
			{
				GameManager.gameManager.PlayerDataPool.TipCombatPetEquipItem = showItem.WarPetEquipItem;
				GameManager.gameManager.PlayerDataPool.m_WarPetEquipId = showItem.WarPetEquipItem.TabId;
				Singleton<TipsManager>.Instance.ShowWarPetEquipTips(GameManager.gameManager.PlayerDataPool.ChatUrlPosition, !isUrlOnRight);
			}
		}
	}
}
