using System.Collections.Generic;
using UnityEngine;

namespace Shark
{
	// The main player's base data, sent once the client has entered the scene (CG_ENTER_SCENE_OK): experience and
	// health, bag and warehouse sizes, guild, equipment strengthening and gem levels, passive skills, silence time, and
	// the item systems' data (inlaid gems, runes, BenYuan, JieYuan, LingGang, ShenZhuang, GuShen).
	// It fills the data pool that the main HUD and the other UIs read, and tells the open UIs through events.
	public class GCUserBaseDataHandler
	{
		public static void Execute(object msg)
		{
			GC_UserBaseData data = msg as GC_UserBaseData;
			if (data == null)
			{
				return;
			}
			PlayerData pool = GameManager.gameManager.PlayerDataPool;

			if (data.ExpSpecified)
			{
				pool.AttrData.CurExp = data.Exp;
			}
			if (data.CurHpSpecified)
			{
				pool.AttrData.CurHp = data.CurHp;
			}
			if (data.BagSizeDefaultSpecified)
			{
				pool.BagSizeDefault = data.BagSizeDefault;
			}
			if (data.BagSizeYBUnlockedSpecified)
			{
				pool.BagSizeYBUnlock = data.BagSizeYBUnlocked;
			}
			if (data.WarehouseSizeUnlockedSpecified)
			{
				pool.WarehouseSizeUnLocked = data.WarehouseSizeUnlocked;
				pool.WarehouseData.ChangeSize(pool.TotalWarehouseSize);
			}
			if (data.GuildIdSpecified)
			{
				pool.GuildId = data.GuildId;
			}
			if (data.MarryGiftInfoSpecified)
			{
				pool.MarryBaseData.InitMyGiftInfo(data.MarryGiftInfo);
			}
			if (data.MarryGiftPatInfoSpecified)
			{
				pool.MarryBaseData.InitPartnerGiftInfo(data.MarryGiftPatInfo);
			}
			if (data.SilenceTimeSpecified)
			{
				pool.SilenceTime = data.SilenceTime;
			}
			if (data.OldVipLvlSpecified)
			{
				pool.OldVipLvl = data.OldVipLvl;
			}
			if (data.ProcessingChangeJobLevelSpecified)
			{
				pool.ProcessingChangeJobLevel = data.ProcessingChangeJobLevel;
			}
			if (data.ProcessingChangeJobStageSpecified)
			{
				pool.ProcessingChangeJobStage = data.ProcessingChangeJobStage;
			}
			if (data.ChangeJobSixUserDataSpecified)
			{
				pool.ChangeJobData.InitChangeJob6ItemList(data.ChangeJobSixUserData);
			}
			if (data.ChangeJobEightUserDataSpecified)
			{
				pool.ChangeJobEightUserData = data.ChangeJobEightUserData;
			}
			if (data.NextFreeWishTickSpecified)
			{
				pool.NextFreeWishTick = data.NextFreeWishTick;
			}
			Refill(pool.EquipStrengthenLvl, data.EquipStrengthenLvl);
			Refill(pool.EquipStrengthenExp, data.EquipStrengthenExp);
			Refill(pool.EquipBaoShiLevel, data.EquipBaoShiLevel);
			Refill(pool.EquipShenBingLevel, data.EquipShenBingLevel);
			Refill(pool.GodEngineryLvl, data.GodEngineryLvl);
			Refill(pool.GodEngineryExp, data.GodEngineryExp);
			Refill(pool.PassiveSkillList, data.PassiveSkillList);
			// the favourite equipment set shown (the role window's slots show its pieces)
			if (data.CurrentFavIndexSpecified)
			{
				pool.SuitEquipData.CurrentFavIndex = data.CurrentFavIndex;
			}
			// the XiLian attributes of the eleven parts (the equipment window's XiLian page reads them)
			if (data.EquipXiLianAttrAndValue.Count > 0)
			{
				pool.EquipXiLianAttrAndValue.Clear();
				pool.EquipXiLianAttrAndValue.AddRange(data.EquipXiLianAttrAndValue);
			}
			if (data.SevenStartData != null)
			{
				GameManager.gameManager.SevenStarData.SyncSevenStarData(data.SevenStartData);
			}
			// the systems' own data that comes with the base data: gems (inlaid gems, resonance levels), runes, BenYuan,
			// JieYuan, LingGang, ShenZhuang and GuShen items, each where its windows read it
			if (data.EquipInlayData.Count > 0)
			{
				pool.InlayData.m_Data = data.EquipInlayData;
			}
			// the set stones of each part, two holes a part (the equipment window's set-stone tab reads them)
			for (int i = 0; i < data.EquipSuitStoneDat.Count; i++)
			{
				for (int j = 0; j < data.EquipSuitStoneDat[i].SuitStoneList.Count; j++)
				{
					pool.UpdateEquipSuitData(i, j, data.EquipSuitStoneDat[i].SuitStoneList[j]);
				}
			}
			if (data.EquipGongZhenLevel.Count > 0)
			{
				pool.InlayData.GongZhenLevelList = data.EquipGongZhenLevel;
			}
			if (data.RuneDataSpecified)
			{
				pool.RuneData.Init(data.RuneData);
				pool.Money.SetMoney(Shark.MONEYTYPE.MONEYTYPE_RUNE_EXP, data.RuneData.RuneExp);
				pool.Money.SetMoney(Shark.MONEYTYPE.MONEYTYPE_RUNE_SPARY, data.RuneData.RuneSpar);
			}
			if (data.BenYuanDataSpecified)
			{
				pool.BenYuanData.FillBenYuanData(data.BenYuanData.BagList, data.BenYuanData.EquipList);
			}
			if (data.JieYuanDataSpecified)
			{
				pool.JieYuanData.FillJieYuanData(data.JieYuanData);
				pool.Money.SetMoney(Shark.MONEYTYPE.MONEYTYPE_JIEYUAN_POINT, data.JieYuanData.JieYuanPoint);
			}
			// the JieSoul stones' levels (the JieSoul window and the JieYuan window's red point read them)
			if (data.JieSoulStone.Count > 0)
			{
				pool.JieSoulStoneData.Init(data.JieSoulStone);
			}
			if (data.LingGangDataSpecified)
			{
				pool.LingGangData.Init(data.LingGangData);
			}
			if (data.ShenZhuangDataSpecified)
			{
				pool.ShenZhuangData.Init(data.ShenZhuangData);
			}
			if (data.OldGodDataSpecified)
			{
				pool.GuShenData.FillGuShenData(data.OldGodData);
			}
			// the wing's stage, stars, experience and shown wing, and the wings owned (the wing window reads them)
			if (data.WingBigLvlSpecified)
			{
				pool.WingData.InitData((eWingBigLevel)data.WingBigLvl, (eWingSmallLevel)data.WingSmallLvl, data.WingExp, data.WingId);
			}
			pool.WingData.InitWingUnits(data.WingUnits);
			// the divine beasts: their soul bag, the souls each beast wears, the beasts sent out and how many may go
			if (data.ShenShouDataSpecified)
			{
				pool.ShenShouData.Init(data.ShenShouData);
			}
			// the 仙玉之弈 books' chains and levels (the card window's 图鉴 tab reads them)
			if (data.XianYuZhiYiData.Count > 0)
			{
				pool.CardExpandData.Init(data.XianYuZhiYiData);
			}
			// the talents: the points left and the talents learnt (the skill window's talent page reads them)
			if (data.TianFuDataSpecified)
			{
				pool.TianFuData.Init(data.TianFuData.UnUsePoint, data.TianFuData.TianFuUnitList);
			}
			// the JiLing data: realm, QiLing, WuHun, the bag and the tree's opened plays (the JiLing window reads them)
			if (data.JiLingDataSpecified)
			{
				pool.JiLingData.InitJiLing(data.JiLingData);
			}
			// the LingBao (灵宝) units and points (the role window's LingBao tab reads them)
			if (data.LingBaoDataSpecified)
			{
				pool.LingBaoData.FillLingBaoData(data.LingBaoData);
			}
			// the ShenWang hall's heroes and bonds (the hall reads them)
			if (data.DreamlandSpecified)
			{
				pool.ShenWangDianData.UpdateData(data.Dreamland);
			}
			// the ShenTong plans (each plan's active ShenTong skills) and the active plan (the skill bar and ShenTong page read them)
			if (data.ChangeShenTongInfo.Count > 0)
			{
				pool.ActiveChangeShenTongId = data.ActiveChangeShenTongId;
				pool.InitChangeShenTongInfo(data.ChangeShenTongInfo);
			}
			// the ShenZhiJing units and their levels (the YuanShen window's ShenZhiJing page reads them)
			if (data.ShenZhiJingDataSpecified)
			{
				pool.YuanShenData.InitShenZhiJingData(data.ShenZhiJingData);
			}
			// the destiny data: its bloods, natal chart levels and the intro films seen (DestinyManager and its window read them)
			if (data.DestinyDataSpecified)
			{
				GameManager.gameManager.TheDestinyManager.destinyServerData = data.DestinyData;
			}
			// the artifacts owned and the ones carried (the artifact window reads them)
			if (data.ArtifactDataSpecified)
			{
				pool.ArtifactData.Init(data.ArtifactData);
			}
			// the realm practices' levels (the realm window's XiuLian page reads them)
			if (data.RealmPracticeDataList.Count > 0)
			{
				pool.RealmData.InitRealmPracticeData(data.RealmPracticeDataList);
			}
			// the realm chapters' targets reached and those whose attributes were taken (the realm window's chapter page)
			if (data.RealmFinishTargets.Count > 0)
			{
				pool.CombatUpData.InitData(data.RealmFinishTargets);
			}
			Refill(pool.RealmAddAttributeID, data.RealmAddAttributeID);
			// the guild formations' levels, one a formation from index 1 (the guild's formation window reads them)
			Refill(pool.GuildFormationList, data.Formation);
			// the collected suits (CollectSuitUILogic, the bag's red point) and the RongYao awakening's suits (its window)
			if (data.FanLiFuDataSpecified)
			{
				pool.CollectSuitData = data.FanLiFuData;
			}

			CEventManager.Instance.FireEvent(EEventType.Event_UpdateMainPlayerHp);
			CEventManager.Instance.FireEvent(EEventType.Event_ChangeExpBar);
		}

		static void Refill(List<int> target, List<int> source)
		{
			// the base data may come in several messages (the server stand-in sends each part's share): a list a message
			// doesn't carry stays as it is
			if (source.Count == 0)
			{
				return;
			}
			target.Clear();
			target.AddRange(source);
		}
	}
}
