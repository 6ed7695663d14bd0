using System.Collections.Generic;
using Shark;

namespace Games.Pet
{
	/// <summary>
	/// The main player's pet (mount) data: pet level and exp, the mounts owned (with their expiry) and the one ridden,
	/// the mount battle skills and their levels, and the holy spirits (sheng ling). Filled by the GC_Pet* / GC_ShengLing*
	/// handlers (LogicHandler_GC_PetMessage_Handler), read by the pet, mount skill and holy spirit panels.
	/// </summary>
	public class PetData
	{
		/// <summary>Row ids of FB_ShengLingLevelUp: level rows and step rows of a spirit.</summary>
		public const int ShengLingLevelRowBase = 100000;
		public const int ShengLingStepRowBase = 200000;
		/// <summary>Stars of one step (jie) of a holy spirit.</summary>
		public const int ShengLingStarPerJie = 5;

		private readonly Dictionary<int, long> m_MountExpireTime = new Dictionary<int, long>();
		private readonly Dictionary<int, int> m_SkillLevel = new Dictionary<int, int>();
		private readonly List<int> m_ActiveMountList = new List<int>();
		private readonly HashSet<string> m_PlayedSkillEffect = new HashSet<string>();

		public int Level { get; private set; }
		/// <summary>The pet level (rank), as the soul stone unlock limits compare it.</summary>
		public int m_Level
		{
			get { return Level; }
		}
		public int Exp { get; private set; }
		/// <summary>The mount ridden (its id).</summary>
		public int SelMountIdx { get; set; } = -1;
		/// <summary>A mount got and not looked at yet in the illusion panel (-1: none).</summary>
		public int m_NewMountId = -1;
		/// <summary>Ask again before spending diamonds / bound diamonds on pet exp.</summary>
		public bool Notic { get; set; } = true;
		public bool BindNotic { get; set; } = true;
		/// <summary>The pet system was just opened and the pet has not been fed yet.</summary>
		public bool IsFirstClick { get; private set; }
		/// <summary>Skills newly learnable (from GC_GetNewPetMoutSkill), until the skill panel has shown them.</summary>
		public List<int> UnLockSkillList { get; } = new List<int>();

		public List<SMDShengLingUnit> ShengLingList { get; } = new List<SMDShengLingUnit>();
		/// <summary>The holy spirit copy scene choice kept between openings of its panel.</summary>
		public int CacheShengLingCopySceneType { get; set; } = -1;
		public List<int> CacheShengLingSelectBossList { get; } = new List<int>();

		/// <summary>The pet system opened: the pet starts at level 1.</summary>
		public void Init()
		{
			Level = 1;
			Exp = 0;
			IsFirstClick = true;
		}

		public void SetCurExp(int exp)
		{
			Exp = exp;
			IsFirstClick = false;
		}

		public void SetLevel(int level)
		{
			Level = level;
		}

		public void SetSelMountIndex(int mountId)
		{
			SelMountIdx = mountId;
		}

		#region mounts
		public void SetPetMount(int mountId)
		{
			if (!m_ActiveMountList.Contains(mountId))
			{
				m_ActiveMountList.Add(mountId);
				m_NewMountId = mountId;
			}
		}

		public void UdpateExpireData(int mountId, long expireTime)
		{
			m_MountExpireTime[mountId] = expireTime;
		}

		/// <summary>When the mount runs out (server ms), 0 for one that does not.</summary>
		public long GetExpireTime(int mountId)
		{
			long time;
			return m_MountExpireTime.TryGetValue(mountId, out time) ? time : 0;
		}

		public bool IsActiveMount(int mountId)
		{
			return m_ActiveMountList.Contains(mountId);
		}

		/// <summary>A mount ran out: it goes, with the skill it gave.</summary>
		public void DelPetMount(int mountId, int skillId)
		{
			m_ActiveMountList.Remove(mountId);
			m_MountExpireTime.Remove(mountId);
			if (skillId > 0)
			{
				m_SkillLevel.Remove(skillId);
				UnLockSkillList.Remove(skillId);
			}
			if (SelMountIdx == mountId)
			{
				SelMountIdx = -1;
			}
			if (m_NewMountId == mountId)
			{
				m_NewMountId = -1;
			}
		}

		/// <summary>A mount ran out, taking every skill it gave (GC_DelPetMount sends the list).</summary>
		public void DelPetMount(int mountId, List<int> skillIds)
		{
			if (skillIds == null || skillIds.Count == 0)
			{
				DelPetMount(mountId, 0);
				return;
			}
			for (int i = 0; i < skillIds.Count; i++)
			{
				DelPetMount(mountId, skillIds[i]);
			}
		}

		/// <summary>The mount whose battle skills hold the skill.</summary>
		public FB_PetMount GetPetMountBySkillId(int skillId)
		{
			foreach (FB_PetMount mount in FB_PetMountProvider.Instance.ListData)
			{
				if (mount.BattleSkillList.Contains(skillId))
				{
					return mount;
				}
			}
			return null;
		}
		#endregion

		#region battle skills
		public void PetSkillLevelUp(int skillId, int level)
		{
			m_SkillLevel[skillId] = level;
			UnLockSkillList.Remove(skillId);
		}

		public void AddNewPetSkill(List<int> skillList)
		{
			if (skillList == null)
			{
				return;
			}
			for (int i = 0; i < skillList.Count; i++)
			{
				if (!UnLockSkillList.Contains(skillList[i]))
				{
					UnLockSkillList.Add(skillList[i]);
				}
			}
		}

		/// <summary>The level of a skill, 0 while it is not learnt.</summary>
		public int GetPetSkillLevel(int skillId)
		{
			int level;
			return m_SkillLevel.TryGetValue(skillId, out level) ? level : 0;
		}

		/// <summary>How many skills are learnt.</summary>
		public int GetSkillCount()
		{
			int count = 0;
			foreach (KeyValuePair<int, int> pair in m_SkillLevel)
			{
				if (pair.Value > 0)
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// The skill's mount is owned, the next level exists (FB_PetBattleSkill row skill id + level + 1)
		/// and the bag holds what it costs.
		/// </summary>
		public bool CanLearnSkill(int skillId)
		{
			FB_PetMount mount = GetPetMountBySkillId(skillId);
			if (mount == null || !IsActiveMount(mount.Id))
			{
				return false;
			}
			FB_PetBattleSkill next = FB_PetBattleSkillProvider.Instance.GetDataById(skillId + GetPetSkillLevel(skillId) + 1);
			if (next == null)
			{
				return false;
			}
			return GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(next.ItemId) >= next.ItemCount;
		}

		public bool CanShowSkillLevelUpRedPoint()
		{
			for (int i = 0; i < m_ActiveMountList.Count; i++)
			{
				FB_PetMount mount = FB_PetMountProvider.Instance.GetDataById(m_ActiveMountList[i]);
				if (mount == null)
				{
					continue;
				}
				for (int j = 0; j < mount.BattleSkillList.Count; j++)
				{
					if (CanLearnSkill(mount.BattleSkillList[j]))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>A mount not owned yet whose unlock item (FB_PetMount.UnLockType Item) is in the bag.</summary>
		public bool CanUnlockAnyPetMount()
		{
			List<FB_PetMount> mounts = FB_PetMountProvider.Instance.ListData;
			for (int i = 0; i < mounts.Count; i++)
			{
				FB_PetMount mount = mounts[i];
				if (mount.UnLockType != (int)PetMountUnLockType.Item || mount.UnLockParam <= 0 || IsActiveMount(mount.Id))
				{
					continue;
				}
				if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(mount.UnLockParam) > 0)
				{
					return true;
				}
			}
			return false;
		}
		#endregion

		#region level and attributes
		/// <summary>The pet can be trained (xun yang): the food of its level is in the bag.</summary>
		public bool CanShowTrainRedPoint()
		{
			return CanShowLevelUpRedPoint();
		}

		/// <summary>The pet can be fed: the food of its level (FB_PetBase) is in the bag and a next level exists.</summary>
		public bool CanShowLevelUpRedPoint()
		{
			FB_PetBase cur = FB_PetBaseProvider.Instance.GetDataById(Level);
			if (cur == null || FB_PetBaseProvider.Instance.GetDataById(Level + 1) == null)
			{
				return false;
			}
			return GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(cur.ItemID) > 0;
		}

		/// <summary>The attribute (id) of the pet's attribute slot.</summary>
		public int GetPetAttrId(int index)
		{
			FB_PetBase tab = FB_PetBaseProvider.Instance.GetDataById(Level > 0 ? Level : 1);
			if (tab == null || index < 0 || index >= tab.AttrIdList.Count)
			{
				return -1;
			}
			return tab.AttrIdList[index];
		}

		/// <summary>The value of an attribute slot at the level of the given row.</summary>
		public float GetPetAttrBaseValueByIndex(int index, FB_PetBase tab)
		{
			if (tab == null || index < 0 || index >= tab.AttrValueList.Count)
			{
				return 0f;
			}
			return tab.AttrValueList[index];
		}

		public int GetPetAttrValueByIndex(int index, FB_PetBase tab)
		{
			return (int)GetPetAttrBaseValueByIndex(index, tab);
		}
		#endregion

		#region holy spirits
		public void FillShengLingData(List<SMDShengLingUnit> list)
		{
			ShengLingList.Clear();
			if (list != null)
			{
				ShengLingList.AddRange(list);
			}
		}

		public void AddShengLing(SMDShengLingUnit unit)
		{
			if (unit == null)
			{
				return;
			}
			if (GetShengLingItem(unit.Id) == null)
			{
				ShengLingList.Add(unit);
			}
			else
			{
				UpdateShengLing(unit);
			}
		}

		public void UpdateShengLing(SMDShengLingUnit unit)
		{
			if (unit == null)
			{
				return;
			}
			for (int i = 0; i < ShengLingList.Count; i++)
			{
				if (ShengLingList[i].Id == unit.Id)
				{
					ShengLingList[i] = unit;
					return;
				}
			}
			ShengLingList.Add(unit);
		}

		public SMDShengLingUnit GetShengLingItem(int id)
		{
			for (int i = 0; i < ShengLingList.Count; i++)
			{
				if (ShengLingList[i].Id == id)
				{
					return ShengLingList[i];
				}
			}
			return null;
		}

		/// <summary>The levels of all the holy spirits added up.</summary>
		public int GetAllShengLingEquipLvl()
		{
			int level = 0;
			for (int i = 0; i < ShengLingList.Count; i++)
			{
				level += ShengLingList[i].Level;
			}
			return level;
		}

		/// <summary>The stars lit in the spirit's current step (1..5, 0 before the first step).</summary>
		public static int GetShengLingStarCount(SMDShengLingUnit unit)
		{
			if (unit == null || unit.Step <= 0)
			{
				return 0;
			}
			return (unit.Step - 1) % ShengLingStarPerJie + 1;
		}

		/// <summary>The step (jie) a step count stands in.</summary>
		public static int GetShengLingJieLvl(int step)
		{
			if (step <= 0)
			{
				return 0;
			}
			return (step - 1) / ShengLingStarPerJie + 1;
		}

		private bool HasItem(int itemId, int count)
		{
			return itemId > 0 && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId) >= count;
		}

		/// <summary>Can be activated (ji huo): not owned yet, unlock level reached and its item in the bag.</summary>
		public bool CanShengLingJH(int id)
		{
			if (GetShengLingItem(id) != null)
			{
				return false;
			}
			FB_ShengLingBase tab = FB_ShengLingBaseProvider.Instance.GetDataById(id);
			return tab != null && Level >= tab.UnlockLevel && HasItem(tab.ItemId, tab.ItemCount);
		}

		/// <summary>Can be strengthened (qiang hua): owned, a next level row exists and its cost is in the bag.</summary>
		public bool CanShengLingQH(int id)
		{
			SMDShengLingUnit unit = GetShengLingItem(id);
			if (unit == null)
			{
				return false;
			}
			FB_ShengLingLevelUp next = FB_ShengLingLevelUpProvider.Instance.GetDataById(ShengLingLevelRowBase + id * 1000 + unit.Level + 1);
			return next != null && HasItem(next.ItemId, next.ItemCount);
		}

		/// <summary>Can go up a step (sheng jie): owned, a next step row exists and its cost is in the bag.</summary>
		public bool CanShengLingJie(int id)
		{
			SMDShengLingUnit unit = GetShengLingItem(id);
			if (unit == null)
			{
				return false;
			}
			FB_ShengLingLevelUp next = FB_ShengLingLevelUpProvider.Instance.GetDataById(ShengLingStepRowBase + id * 1000 + unit.Step + 1);
			return next != null && HasItem(next.ItemId, next.ItemCount);
		}

		public bool CheckShengLingRedPoint()
		{
			foreach (FB_ShengLingBase tab in FB_ShengLingBaseProvider.Instance.ListData)
			{
				if (CanShengLingJH(tab.Id) || CanShengLingQH(tab.Id) || CanShengLingJie(tab.Id))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>The unlock effect of a spirit skill plays once per row and slot.</summary>
		public bool CanPlaySkillEffect(FB_ShengLingLevelUp data, int index)
		{
			if (data == null)
			{
				return false;
			}
			return m_PlayedSkillEffect.Add(data.Id + "_" + index);
		}

		/// <summary>How many bosses the holy spirit copy scene lets the player pick: the last limit row whose level is reached.</summary>
		public static int GetShengLingBossCount()
		{
			int level = GameManager.gameManager.PlayerDataPool.PetData.GetAllShengLingEquipLvl();
			int count = 0;
			foreach (FB_ShengLingCopySceneLimit limit in FB_ShengLingCopySceneLimitProvider.Instance.ListData)
			{
				if (!limit.IsActive)
				{
					continue;
				}
				int need = limit.UnLockParamList.Count > 0 ? limit.UnLockParamList[0] : 0;
				if (level >= need && limit.BossCount > count)
				{
					count = limit.BossCount;
				}
			}
			return count;
		}

		/// <summary>The copy scene difficulty shown first: the one kept from last time, else the first active one.</summary>
		public static FB_ShengLingCopySceneType GetDefaultLevel()
		{
			int cached = GameManager.gameManager.PlayerDataPool.PetData.CacheShengLingCopySceneType;
			FB_ShengLingCopySceneType first = null;
			foreach (FB_ShengLingCopySceneType type in FB_ShengLingCopySceneTypeProvider.Instance.ListData)
			{
				if (!type.IsActive)
				{
					continue;
				}
				if (type.Id == cached)
				{
					return type;
				}
				if (first == null)
				{
					first = type;
				}
			}
			return first;
		}
		#endregion

		/// <summary>Feeds all the soul stones the bag holds to a soul stone (wing: pet soul stone, shen wen: jie soul stone).</summary>
		public static void SendBatchUseItemMsg(int soulStoneId, QuickUseSoulStoneType type)
		{
			switch (type)
			{
				case QuickUseSoulStoneType.Wing:
					{
						CG_AddPetSoulStone_Ask ask = new CG_AddPetSoulStone_Ask();
						ask.Id = soulStoneId;
						ask.IsAll = true;
						NetworkSystem.Instance.SendMessage(ask);
					}
					break;
				case QuickUseSoulStoneType.ShenWen:
					{
						CG_AddJieSoulStone_Ask ask = new CG_AddJieSoulStone_Ask();
						ask.Id = soulStoneId;
						ask.IsAll = true;
						NetworkSystem.Instance.SendMessage(ask);
					}
					break;
			}
		}
	}
}
