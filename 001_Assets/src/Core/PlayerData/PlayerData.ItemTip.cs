/*
 * Acts as a hand-off point between item cells that are clicked and the tip windows that open
 * afterwards. The clicking screen stores itself and the item in these fields, and the tip screen
 * reads them back. Nothing is cleared here, so each field keeps its last value until something
 * overwrites it.
 */
using System.Collections.Generic;
using UnityEngine;
using Games.Item;
using Shark;

/// <summary>
/// 物品提示：界面点中的格子和要弹出提示的物品。点格子的界面把自己和物品记在这里，提示界面打开时取出来。
/// </summary>
public partial class PlayerData
{
	// 当前选中的物品格子（背包、仓库、各种选物品界面），再点别的格子时先取消它的选中
	public UIItemCtrl ItemCtrl = null;
	// 当前选中的神兽装备格子
	public ShenShouItemCtrl ShenShouEquipItemCtrl = null;
	// 当前选中的战甲装备格子
	public ZhanJiaItemCtrl ZhanJiaEquipItemCtrl = null;
	// 当前选中的结缘物品格子
	public JieYuanItemCtrl JieYuanItemCtrl = null;
	// 当前选中的特质格子和它的特质
	public TeZhiItemCtrl TeZhiItemCtrl = null;
	public SMDTeZhiItem TeZhiItem = null;

	// 要弹出提示的物品
	public CItem TipItem = null;
	public CItem PopItem = null;
	public SMDShenShouItem TipShenShouEquipItem = null;
	public SMDShenWangEquip TipZhanJiaEquipItem = null;
	public SMDWarPetEquipData TipCombatPetEquipItem = null;
	public SMDBenYuanItemUnit TipBenYuanItem = null;
	public SMDOldGodItemUnit TipOldGodItem = null;
	public SMDOldGodDiamondUnit TipOldGodDiamondItem = null;
	public SMDJieYuanItemUnit TipJieYuanItem = null;
	// 拍卖行的物品：可能是 CItem 或拍卖行的上架信息
	public object TipAuctionItem = null;

	// 聊天链接、掉落公告里点开的装备的表 ID
	public int m_ShenShouEquipId = -1;
	public int m_WarPetEquipId = -1;
	public int m_ZhanJiaEquipId = -1;

	// 查看别人的装备（世界公告、聊天链接）
	public ShowItem OtherEquip = null;

	// 战宠装备界面里当前选中的装备和战宠
	public long WarPetEquipCurSelectEquipGuid = -1;
	public int WarPetEquipCurSelectPetGuid = -1;

	// 穿装备前身上装备的总星数，星数变化时提示
	public int OldStarCount = 0;

	// 飘字、星图弹框的内容和位置
	public string StrMsgToPop = string.Empty;
	public Vector3 StrMsgBoxPos = Vector3.zero;
	public int StarPictureIdToPop = -1;
	public Vector3 StarPictureBoxPos = Vector3.zero;

	// 活动界面当前选中的活动、要跳到的活动
	public FB_ActivityBase SelectActivityItem = null;
	public int JumpToActivityId = -1;
	// 获取途径跳到副本时要选中的等级
	public int JumpItemLevel = -1;

	// 身上的装备
	public CItemContainer m_oEquipPack
	{
		// Returns the same EquipPack container, so both names refer to one object.
		get { return EquipPack; }
	}

	// 记下要提示的物品，不弹出提示界面
	public void SetTipItemNoPop(CItem item)
	{
		// Only sets TipItem. PopItem and the other tip fields keep their current values.
		TipItem = item;
	}

	// 查看别人的装备：记下它，提示界面按它显示强化等级等
	public void SetOtherTipEquip(ShowItem showItem)
	{
		OtherEquip = showItem;
	}
}
