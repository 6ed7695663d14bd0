// GameDefine_Globe: static class of constants and nested types, written from its uses in 159 files of the tree.
// Values fixed by the code: NUM_100 (the number in its name).
// The other members are only ordered (as their names suggest); their numbers are not fixed by the code.

namespace Games.GlobeDefine
{
	public static class GameDefine_Globe
	{
		public const int ITEM_STARWISH_ID = 0;
		public const int ITEM_TREASURE_ID = 1;
		public const int ITEM_TREASURE_ID_YUANBAO = 2;
		public const int STAR_WISH_ID_YUANBAO = 3;
		public const int VIPINVEST_NEED_YUANBAO = 4;
		public const int NUM_100 = 100;

		public enum AttrLessCopySceneType
		{
			Artifact = 0,
		}

		public enum Audio_ID
		{
			AudioID_Button = 0,
		}

		public enum BOSS_TYPE
		{
			TUTENG = 0,
		}

		public enum DAMAGEBOARD_TYPE
		{
			DAMAGEBOARD_TYPE_MISS_SENDER = 0,
			DAMAGEBOARD_TYPE_MISS_TARGET = 1,
			DAMAGEBOARD_TYPE_MISSLIMIT_SENDER = 2,
			DAMAGEBOARD_TYPE_MISSLIMIT_TARGET = 3,
			KINGMOBAI_BOMB = 4,
			KINGMOBAI_FLOWER = 5,
			PASSIVESKILL_NAME = 6,
			SKILL_DEBUFF = 7,
			SKILL_UPGRADE = 8,
			STARSOULSKILL_NAME = 9,
		}

		public enum EAcTreasureHuntType
		{
		}

		// an item that is not equipment: Item where AuctionManager names it, ItemMakeable where its tips read it
		public enum EAuctionItemType
		{
			Equip = 0,
			Item = 1,
			ItemMakeable = 1,
		}

		public enum EFakeObjType
		{
			GuildLeader = 0,
			KingNpc = 1,
			MainPlayer = 2,
			MarryModel = 3,
			OfflinePlayer = 4,
			OtherPlayer = 5,
		}

		public enum EGuidBtnLogicType
		{
			BtnLogic_ActivityIdFind = 0,
			BtnLogic_ActivityTypeFind = 1,
			BtnLogic_ItemIdFind = 2,
			BtnLogic_JoyStickFind = 3,
			BtnLogic_MissionFind = 4,
			BtnLogic_NpcSectionItem = 5,
			BtnLogic_PathFind = 6,
			BtnLogic_RuneItem = 7,
			BtnLogic_TopRightMenu = 8,
		}

		public enum EGuideActiveType
		{
			GuideActive_AcceptMission = 0,
			GuideActive_CompleteMission = 1,
			GuideActive_Fuction = 2,
		}

		public enum EMenPaiType
		{
			JingLong = 0,
			LingXiao = 1,
			QiMeng = 2,
			QingLuo = 3,
		}

		public enum EMergePanelTag
		{
			InvalidTab = 0,
			ExpAddActTag = 1,
			FestivalSignInTag = 2,
			RechargeTag = 3,
			TotalRechargeTag = 4,
			TouZiTag = 5,
			XianShiQiangGouTag = 6,
		}

		public enum ENameBoardType
		{
			Killer = 0,
			MainPlayer = 1,
			OtherPlayer = 2,
			TeamMember = 3,
			Villain = 4,
		}

		public enum EPanelsCallType
		{
			Invalid = 0,
		}

		public enum ERoleType
		{
		}

		// each tab the number of its sub-panel (VIPMainPanel.SetActiveContentTab: SetPanel(n), the cached tab read % 10):
		// the first-charge window's 充值 caches 1 for the recharge page, the black card's tasks 8, 6 and 5
		public enum EVIPPanelTag
		{
			BOSSInvestTag = 6,
			GiftPrivilegeTag = 0,
			Recharge = 1,
			RechargeGiftTag = 3,
			RMBGift = 2,
			VIPInvestTag = 8,
			VipTag = 7,
			VipPrivilege = VipTag, // the HUD's VIP button (PlayerInfoBoardLogic) asks for the VIP tab by this name
			YuanBaoInvestPlusTag = 9,
			YuanBaoInvestTag = 4,
			YueKaTag = 5,
		}

		public enum EXianYuPanelTag
		{
			InvalidTab = 0,
			CarnicalTag = 1,
			ExpAddActTag = 2,
			ExpAddActTag2 = 3,
			FestivalDropTag = 4,
			FestivalDropTag2 = 5,
			FestivalDropTag3 = 6,
			FestivalMonsterTag = 7,
			FestivalShopTag = 8,
			FestivalShopTag2 = 9,
			FestivalShopTag3 = 10,
			FestivalSignInTag = 11,
			FestivalSignInTag2 = 12,
			LuckyRollTag = 13,
			OneConsumeTag = 14,
			OneRechargeTag = 15,
			RandomShopTag = 16,
			RechargeTag = 17,
			RollMissionTag = 18,
			StarGrainShopTag = 19,
			TianXingBaoGeTag = 20,
			TotalConsumeTag = 21,
			TotalRechargeTag = 22,
			TreasurePlaceTag = 23,
			XianShiQiangGouTag = 24,
		}

		public enum FLY_STATE
		{
			STATE_INVAILD = 0,
			STATE_DOWN = 1,
			STATE_DOWNTOLINE = 2,
			STATE_IDLE = 3,
			STATE_LAND = 4,
			STATE_MOVE = 5,
			STATE_TAKEOFF = 6,
			STATE_UP = 7,
			STATE_UPTOLINE = 8,
		}

		public enum GuildPanelTabType
		{
			GuildBless = 0,
			Info = 1,
			Member = 2,
		}

		public enum HideMask
		{
			MainPlayer = 0,
			NameBoard = 1,
			NPC = 2,
			OtherPlayer = 3,
			ShouHu = 4,
			StarSoul = 5,
			WarPet = 6,
		}

		public enum MAP_ENCHASE_ACT_TYPE
		{
			MAP_IN = 0,
		}

		public enum MainProperUITabType
		{
			InvalidTab = 0,
			AchievementTab = 1,
			JuHunTab = 2,
			LingBaoTab = 3,
			MainPropertyTab = 4,
			TitleTab = 5,
		}

		public enum MemberState
		{
			NoMember = 0,
			OtherScene = 1,
			SameScene = 2,
		}

		public enum NpcType
		{
			NT_SPECIAL = 0,
		}

		public enum OBJ_ANIMSTATE
		{
			STATE_INVAILD = 0,
			STATE_ATTACKFLY = 1,
			STATE_ATTACKFLY_DEAD = 2,
			STATE_BIND = 3,
			STATE_BLOODAWAKE = 4,
			State_Chat = 5,
			STATE_CORPSE = 6,
			STATE_DEATH = 7,
			STATE_FLY_DOWN = 8,
			STATE_FLY_IDLE = 9,
			STATE_FLY_IDLE1 = 10,
			STATE_FLY_IDLE2 = 11,
			STATE_FLY_LAND_02 = 12,
			STATE_FLY_LAND_03 = 13,
			STATE_FLY_MOVE = 14,
			STATE_FLY_MOVE1 = 15,
			STATE_FLY_MOVE2 = 16,
			STATE_FLY_SPEEDUP = 17,
			STATE_FLY_TAKEOFF_01 = 18,
			STATE_FLY_TAKEOFF_02 = 19,
			STATE_FLY_TAKEOFF_03 = 20,
			STATE_FLY_TOCLOUD = 21,
			STATE_FLY_UP = 22,
			STATE_IDLE = 23,
			State_Jump = 24,
			STATE_NORMOR = 25,
			STATE_RECREATIONS = 26,
			STATE_SIT = 27,
			STATE_STUN = 28,
			STATE_USESKILL = 29,
			STATE_WALK = 30,
		}

		public enum OBJ_TYPE
		{
			OBJ_DROP_ITEM = 0,
			OBJ_FELLOW = 1,
			OBJ_GROUPPOINT = 2,
			OBJ_MAIN_PLAYER = 3,
			OBJ_NPC = 4,
			OBJ_OTHER_PLAYER = 5,
			OBJ_SElECTROLE = 6,
		}

		public enum OUTER_COPY_ID
		{
			MINE_OUTER_COPY_ID = 0,
		}

		public enum SCENE_DEFINE
		{
			SCENE_ICE_LAND = 0,
			SCENE_LOADINGSCENE = 1,
			SCENE_LOGIN = 2,
			SCENE_MAIN = 3,
			TRAIN = 4,
		}

		public enum SCENE_TYPE
		{
			FIELD = 0,
			SCENETYPE_CLIENT = 1,
			SCENETYPE_COPYSCENE = 2,
		}

		public enum ShenWangDianDetailTag
		{
			InvalidTab = 0,
			Attr = 1,
			Equip = 2,
			Fetter = 3,
			Legend = 4,
		}

		public enum ShopPanelTabType
		{
			InvalidTab = 0,
			JiFenTab = 1,
		}

		// the equipment window's tabs in the order FunctionMenuItem.EquipBtnOnClick selects them (Event_OnDiamondTabSelect
		// 0..7); TattooPanel loads tab n as sub-panel 1701 + n
		public enum TattooPanelTabType
		{
			InvalidTab = -1,
			Strengthen = 0,
			Inlay = 1,
			EquipFusion = 2,
			EquipSetStone = 3,
			EquQipXiLian = 4,
			EquipGhost = 5,
			EquipZhuHun = 6,
			EquipShenZhuangStrengthen = 7,
		}

		public enum TreasureUITag
		{
			InvalidTab = -1,
			TreasureTag = 0,
			ChaoFanTreasure = 1,
			EquipTreasure = 2,
			HuaShenTreasure = 3,
			LingBaoTreasure = 4,
			RunesTreasure = 5,
			ShenPuTreasure = 6,
			ShopTag = 7,
			WarehouseTag = 9,
			ZhanHunTreasure = 10,
		}

		public enum VoiceDefineType
		{
			Button_Click07 = 0,
			Button_Click11 = 1,
			Button_Close = 2,
		}

		// the tab numbers of WorldServerUIControlcs.InitPageOfCommond (sub-panel 5000 + tab + 1)
		public enum WorldServerUITag
		{
			DorveraFaMoKu = 6,
			Notice = 5,
			QingXuanBattle = 3,
			TaiChuGuKuang = 4,
			WanMoDao = 1,
			XianYu = 0,
			YiLuoZhanJing = 2,
		}
	}
}
