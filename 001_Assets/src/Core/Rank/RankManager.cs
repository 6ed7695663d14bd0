/*
 * Sends rank list requests and turns the server's answers into events. A returned list goes either
 * to the zhu que panel or to the general rank panel. A viewed player's appearance is copied into a
 * new RankPlayerInfo and fired for the panel's model.
 */
using System.Collections.Generic;
using Shark;

/// <summary>
/// 排行榜（GameManager.RankManager）：向服务器要某个榜的列表，收到后通知排行界面；
/// 查看榜上玩家时把服务器回的外观信息交给界面显示假模型。
/// </summary>
public class RankManager
{
	// 榜上玩家的外观信息
	public class RankPlayerInfo
	{
		public int rankId;
		public long guid;
		public int occupation;
		public int Sex;
		public long combatPower;
		public int wing;
		public int horse;
		public int starSoul;
		public int ClothModelID;
		public int WeaponModelID;
		public int HairModelID;
		public SMDKneadFaceFinalData kneadFaceFinalData;
		public List<AvatarColorInfo> avatarColorInfos = new List<AvatarColorInfo>();
		// 战宠榜：战宠表 ID
		public int warPet = -1;
		public List<SMDMaiDianData> MaiDianDataList = new List<SMDMaiDianData>();
	}

	// 当前打开的榜，没有为 -1
	public int CacheRankeBaseId = -1;

	/// <summary>
	/// Only sends the request; the list comes back later through OnGetRankList. nGroup defaults to
	/// 0.
	/// </summary>
	public void GetRankList(int nRankId, int nGroup = 0)
	{
		CG_RankListAsk ask = new CG_RankListAsk();
		ask.Id = nRankId;
		ask.Group = nGroup;
		NetworkSystem.Instance.SendMessage(ask);
	}

	// GC_RankListRet
	public void OnGetRankList(int nRankId, int nGroup, List<SMDRankUnit> rankList)
	{
		// 朱雀榜（FB_ClientConfig 0 的榜）交给朱雀界面
		if (nRankId == FB_ClientConfigProvider.Instance.GetDataById(0).Param)
		{
			// The zhu que listener gets only the list, without the rank id or the group.
			CEventManager.Instance.FireEvent<List<SMDRankUnit>>(EEventType.Event_UpdateZhuQueRankList, rankList);
			return;
		}
		// nGroup is not passed on, so listeners receive only the rank id and the list.
		CEventManager.Instance.FireEvent<int, List<SMDRankUnit>>(EEventType.Event_UpdateRankList, nRankId, rankList);
	}

	// GC_RankViewPlayerInfo
	public void OnUpdatePlayerRankInfo(GC_RankViewPlayerInfo msg)
	{
		// A new object is made on each call, so its lists start empty and AddRange cannot stack
		// entries from an earlier view.
		RankPlayerInfo info = new RankPlayerInfo();
		info.rankId = msg.rankId;
		info.guid = msg.guid;
		info.occupation = msg.occupation;
		info.Sex = msg.Sex;
		// The message's fighting value becomes combatPower.
		info.combatPower = msg.fighting;
		info.wing = msg.wing;
		info.horse = msg.horse;
		info.starSoul = msg.starSoul;
		info.ClothModelID = msg.ClothModelID;
		info.WeaponModelID = msg.WeaponModelID;
		info.HairModelID = msg.HairModelID;
		info.kneadFaceFinalData = msg.KneadFaceFinalData;
		info.avatarColorInfos.AddRange(msg.AvatarColorInfo);
		info.warPet = msg.WarPetTableId;
		info.MaiDianDataList.AddRange(msg.MaiDianList);
		CEventManager.Instance.FireEvent<RankPlayerInfo>(EEventType.Event_UpdateRankPlayerInfo, info);
	}

	// 坐骑：X阶Y级
	public static string GetZuoJiName(FB_PetBase petBase)
	{
		// Example: Step 3 and Level 5 give "3", then dictionary text 1662355, then "5", then
		// Utils.Ji. A null petBase throws.
		return petBase.Step.ToString() + StrDictionary.GetClientDictionaryString(1662355) + petBase.Level.ToString() + Utils.Ji;
	}
}
