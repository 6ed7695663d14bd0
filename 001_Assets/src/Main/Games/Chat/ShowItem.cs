/*
 * Turns a ChatShowEquip from the server into an item that can be shown as someone else's
 * equipment. When the message carries an equipment record, the object sets itself up from it and
 * also keeps a separate CItem of the same record in Equip. The other fields are copied from the
 * message as they are. Suit stones are rebuilt as EquipSetStone groups with their slot numbers
 * worked out from the part. A null message leaves every field at its default, including a null
 * EquipSuitDataList.
 */
using System.Collections.Generic;
using Games.Item;
using Shark;

/// <summary>
/// 别人展示出来的装备（聊天里点开的链接、公告里的装备、查看他人装备）：服务器发来的 ChatShowEquip 转成物品，
/// 连同它在主人身上的强化、镶嵌、纹身、注魂、附灵、融合、套装灵石、洗练等信息，给装备提示界面按"他人的装备"显示。
/// 它本身就是那件装备（CItem），Equip 为装备本体（界面可换成自己身上同 guid 的那件）。
/// </summary>
public class ShowItem : CItem
{
	/// <summary>装备本体</summary>
	public CItem Equip;
	/// <summary>展示的物品编号（非装备的展示用它）</summary>
	public int Id;
	/// <summary>装备部位</summary>
	public int Componet;
	/// <summary>主人的等级</summary>
	public int OnwerLevel;
	/// <summary>主人的 VIP 等级</summary>
	public int m_VipLvl;
	/// <summary>部位强化等级</summary>
	public int EquipQHLevel;
	/// <summary>纹身等级</summary>
	public int TattooLevel;
	/// <summary>部位上镶嵌的宝石（按孔位）</summary>
	public List<int> Diamond;
	/// <summary>附灵</summary>
	public SMDEquipFuLingUnit GhostUnit;
	/// <summary>融合</summary>
	public List<SMDEquipFusionData> EquipFusionDataList;
	/// <summary>套装灵石：每组一张表，孔位按装备部位编排</summary>
	public List<List<EquipSetStone>> EquipSuitDataList;
	/// <summary>洗练属性（属性值*10000+属性编号）</summary>
	public List<long> XiLianAttrList;
	public int LingGongCSId;
	public int LingYuCSId;
	public int ZhuHunShenBingLevel;
	public int ZhuHunBaoshiLevel;
	/// <summary>神兽装备</summary>
	public SMDShenShouItem ShenShouItem;
	/// <summary>战宠装备</summary>
	public SMDWarPetEquipData WarPetEquipItem;
	/// <summary>战甲</summary>
	public SMDShenWangEquip ZhanJiaItem;

	public ShowItem(ChatShowEquip vData)
	{
		// A null message returns before anything is set, so Equip, Diamond and EquipSuitDataList
		// all stay null and readers must check for it.
		if (vData == null)
		{
			return;
		}
		if (vData.Equip != null)
		{
			InitEquipItem(vData.Equip);
			Equip = new CItem(vData.Equip);
		}
		Id = vData.Id;
		Componet = vData.Component;
		OnwerLevel = vData.OwnerLevel;
		m_VipLvl = vData.VipLvl;
		EquipQHLevel = vData.EquipQHLevel;
		TattooLevel = vData.TattooLevel;
		// The slot array is copied into a new list, so changing Diamond does not change the
		// message. With no inlay unit, Diamond is null rather than empty.
		Diamond = vData.EquipInlayUnit != null ? new List<int>(vData.EquipInlayUnit.SlotArray) : null;
		GhostUnit = vData.GhostUnit;
		// These fields hold the message's own lists and objects, so a change made through them is
		// also a change to the message.
		EquipFusionDataList = vData.EquipFusionData;
		XiLianAttrList = vData.XiLianAttrList;
		LingGongCSId = vData.LingGongCSId;
		LingYuCSId = vData.LingYuCSId;
		ZhuHunShenBingLevel = vData.ZhuHunShenBingLevel;
		ZhuHunBaoshiLevel = vData.ZhuHunBaoshiLevel;
		ShenShouItem = vData.ShenShouItem;
		WarPetEquipItem = vData.WarPetItem;
		ZhanJiaItem = vData.ZhanJiaItem;
		// With a non-null message this list is never null, only empty, even when the message has
		// no suit data.
		EquipSuitDataList = new List<List<EquipSetStone>>();
		if (vData.EquipSuitDataList != null)
		{
			for (int i = 0; i < vData.EquipSuitDataList.Count; i++)
			{
				List<EquipSetStone> stones = new List<EquipSetStone>();
				List<SMDSuitStone> suitStones = vData.EquipSuitDataList[i].SuitStoneList;
				// A null SuitStoneList still adds an empty group, so group index i here matches
				// index i in the message.
				for (int j = 0; suitStones != null && j < suitStones.Count; j++)
				{
					// Componet has to be set before this loop because the slot is Componet * 2 +
					// j. For example, part 3 and the second stone (j = 1) give slot 7.
					stones.Add(new EquipSetStone(suitStones[j].ItemId, suitStones[j].Level, Componet * 2 + j));
				}
				EquipSuitDataList.Add(stones);
			}
		}
	}
}
