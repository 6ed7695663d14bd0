using System.Collections.Generic;
using Games.Item;
using Shark;

/// <summary>
/// The main player's avatars (skins, FB_PlayerSkinBase): the ones owned with their dyed parts (GC_UpdateAvatarUnit /
/// GC_DelAvatarUnit), the ones worn (GC_SelectAvatar), the avatar level and exp (GC_AvatarAddExp), the avatars got
/// and not looked at yet; the fitting room lists the ones not owned too (AddUnGetAvatar).
/// </summary>
public class AvatarData
{
	private readonly Dictionary<int, AvatarUnit> m_AvatarDict = new Dictionary<int, AvatarUnit>();
	private readonly List<int> m_NewAvatarList = new List<int>();

	public int EquipClothId { get; set; } = -1;
	public int EquipWeaponId { get; set; } = -1;
	public int EquipHairId { get; set; } = -1;
	public int AvatarLevel { get; private set; }
	public int AvatarExp { get; private set; }

	public void SetLevelAndExp(int level, int exp)
	{
		AvatarLevel = level;
		AvatarExp = exp;
	}

	public void UpdateAvatarUnit(SMDAvatarUnit unit)
	{
		if (unit == null)
		{
			return;
		}
		AvatarUnit avatar;
		if (m_AvatarDict.TryGetValue(unit.Id, out avatar))
		{
			avatar.UpdateAvatarUnit(unit);
		}
		else
		{
			m_AvatarDict[unit.Id] = new AvatarUnit(unit);
		}
	}

	/// <summary>An avatar ran out: it is not owned any more (it stays listed as not got), and is taken off.</summary>
	public void DelAvatarUnit(int avatarId)
	{
		m_AvatarDict.Remove(avatarId);
		FB_PlayerSkinBase skin = FB_PlayerSkinBaseProvider.Instance.GetDataById(avatarId);
		if (skin != null)
		{
			m_AvatarDict[avatarId] = new AvatarUnit(skin);
		}
		if (EquipClothId == avatarId)
		{
			EquipClothId = -1;
		}
		if (EquipWeaponId == avatarId)
		{
			EquipWeaponId = -1;
		}
		if (EquipHairId == avatarId)
		{
			EquipHairId = -1;
		}
		m_NewAvatarList.Remove(avatarId);
	}

	/// <summary>Lists every avatar of the table that is not owned, as not got, for the fitting room.</summary>
	public void AddUnGetAvatar()
	{
		foreach (FB_PlayerSkinBase skin in FB_PlayerSkinBaseProvider.Instance.ListData)
		{
			if (!m_AvatarDict.ContainsKey(skin.ID))
			{
				m_AvatarDict[skin.ID] = new AvatarUnit(skin);
			}
		}
	}

	public AvatarUnit GetAvatarUnit(int avatarId)
	{
		AvatarUnit avatar;
		return m_AvatarDict.TryGetValue(avatarId, out avatar) ? avatar : null;
	}

	/// <summary>The owned avatar that the item unlocks, or null.</summary>
	public AvatarUnit GetAvatarUnitByItemId(int itemId)
	{
		foreach (FB_PlayerSkinBase skin in FB_PlayerSkinBaseProvider.Instance.ListData)
		{
			if (skin.UnLockItemId != itemId)
			{
				continue;
			}
			AvatarUnit avatar = GetAvatarUnit(skin.ID);
			if (avatar != null && !avatar.UnGet)
			{
				return avatar;
			}
		}
		return null;
	}

	public AvatarPartUnit GetAvatarPartUnit(int avatarId, int partId)
	{
		AvatarUnit avatar = GetAvatarUnit(avatarId);
		return avatar == null ? null : avatar.GetPartUnit(partId);
	}

	/// <summary>Drops the dye choices not sent (each avatar's parts go back to what the server holds).</summary>
	public void Reset()
	{
		foreach (KeyValuePair<int, AvatarUnit> pair in m_AvatarDict)
		{
			pair.Value.CleanUp();
		}
	}

	/// <summary>The colours of the parts of the avatars worn, as the model shows them.</summary>
	public List<AvatarColorInfo> GetUIAvatarInfo()
	{
		List<AvatarColorInfo> list = new List<AvatarColorInfo>();
		AddColorInfo(list, EquipClothId);
		AddColorInfo(list, EquipWeaponId);
		AddColorInfo(list, EquipHairId);
		return list;
	}

	private void AddColorInfo(List<AvatarColorInfo> list, int avatarId)
	{
		AvatarUnit avatar = GetAvatarUnit(avatarId);
		if (avatar == null || avatar.UnGet)
		{
			return;
		}
		FB_PlayerSkinBase skin = FB_PlayerSkinBaseProvider.Instance.GetDataById(avatarId);
		AvatarColorInfo info = new AvatarColorInfo();
		info.ModelId = skin != null ? skin.ModelID : avatarId;
		foreach (KeyValuePair<int, AvatarPartUnit> pair in avatar.DictAvatarParts)
		{
			if (pair.Value.ColorId == -1)
			{
				continue;
			}
			AvatarPart part = new AvatarPart();
			part.PartId = pair.Key;
			part.Color = pair.Value.Color;
			info.Part.Add(part);
		}
		if (info.Part.Count > 0)
		{
			list.Add(info);
		}
	}

	#region new avatars
	public void AddGetNewAvatar(int avatarId)
	{
		if (!m_NewAvatarList.Contains(avatarId))
		{
			m_NewAvatarList.Add(avatarId);
		}
	}

	public bool IsGetNewAvatar(int avatarId)
	{
		return m_NewAvatarList.Contains(avatarId);
	}

	public void RemoveGetNewAvatar(int avatarId)
	{
		m_NewAvatarList.Remove(avatarId);
	}

	/// <summary>Any avatar got and not looked at yet.</summary>
	public bool CanShowNewAvatarRedPoint()
	{
		return m_NewAvatarList.Count > 0;
	}

	/// <summary>A new avatar of that kind (FB_PlayerSkinBase.EquipType) was got.</summary>
	public bool CanShowGetNewAvatarRedPoint(int equipType)
	{
		for (int i = 0; i < m_NewAvatarList.Count; i++)
		{
			FB_PlayerSkinBase skin = FB_PlayerSkinBaseProvider.Instance.GetDataById(m_NewAvatarList[i]);
			if (skin != null && skin.EquipType == equipType)
			{
				return true;
			}
		}
		return false;
	}
	#endregion

	#region rong yao awake
	/// <summary>
	/// A rong yao suit (FB_RongYaoCollectionAwake) can be awakened, or an awakened one levelled up
	/// (FB_RongYaoCollectionUpdate, up to level 6): the items for the player's model (by men pai and sex) are in the bag.
	/// </summary>
	public bool CheckRongYaoAwakeRedPoint()
	{
		int modelIndex = GetRongYaoModelIndex();
		if (modelIndex < 0)
		{
			return false;
		}
		List<SMDWuShuangSuit> suits = GameManager.gameManager.PlayerDataPool.RongYaoAwakeData;
		List<FB_RongYaoCollectionAwake> awakeList = FB_RongYaoCollectionAwakeProvider.Instance.ListData;
		for (int i = 0; i < awakeList.Count; i++)
		{
			FB_RongYaoCollectionAwake awake = awakeList[i];
			int suitId = 0;
			for (int j = 0; j < suits.Count; j++)
			{
				if (suits[j].BaseID == awake.Id)
				{
					suitId = suits[j].SuitID;
					break;
				}
			}
			int itemId;
			int itemNum;
			if (suitId > 0)
			{
				if (suitId == awake.Id * 100 + 6)
				{
					continue;
				}
				FB_RongYaoCollectionUpdate update = FB_RongYaoCollectionUpdateProvider.Instance.GetDataById(suitId);
				if (update == null || modelIndex >= update.UpdateItemListLength || modelIndex >= update.UpdateItemNumListLength)
				{
					continue;
				}
				itemId = update.GetUpdateItemList(modelIndex);
				itemNum = update.GetUpdateItemNumList(modelIndex);
			}
			else
			{
				if (modelIndex >= awake.AwakeItemListLength || modelIndex >= awake.AwakeItemNumListLength)
				{
					continue;
				}
				itemId = awake.GetAwakeItemList(modelIndex);
				itemNum = awake.GetAwakeItemNumList(modelIndex);
			}
			if (itemId > 0 && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId) >= itemNum)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>The column of the rong yao tables for the main player: men pai, and sex for the two that have both.</summary>
	private static int GetRongYaoModelIndex()
	{
		Games.LogicObj.Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
		if (mainPlayer == null)
		{
			return -1;
		}
		bool isMan = GameManager.gameManager.PlayerDataPool.AttrData.Sex == (int)E_Sex.E_Sex_MAN;
		switch (mainPlayer.MenPai)
		{
			case (int)MENPAI.MENPAI_ZHENWU:
				return 0;
			case (int)MENPAI.MENPAI_YINLONG:
				return 1;
			case (int)MENPAI.MENPAI_JIUYOU:
				return isMan ? 2 : 3;
			case (int)MENPAI.MENPAI_XIAOYAO:
				return isMan ? 4 : 5;
		}
		return 0;
	}
	#endregion

	#region decompose
	/// <summary>An avatar item whose avatar is owned already can be decomposed into avatar exp.</summary>
	public bool CanDecomposeItem(CItem item)
	{
		if (item == null)
		{
			return false;
		}
		foreach (FB_PlayerSkinBase skin in FB_PlayerSkinBaseProvider.Instance.ListData)
		{
			if (skin.UnLockItemId == item.ItemId && skin.AvatarExp > 0)
			{
				AvatarUnit avatar = GetAvatarUnit(skin.ID);
				return avatar != null && !avatar.UnGet;
			}
		}
		return false;
	}

	public bool CanShowDecomposeRedPoint()
	{
		List<CItem> items = GameManager.gameManager.PlayerDataPool.BackPack.ItemList;
		for (int i = 0; i < items.Count; i++)
		{
			if (CanDecomposeItem(items[i]))
			{
				return true;
			}
		}
		return false;
	}
	#endregion
}
