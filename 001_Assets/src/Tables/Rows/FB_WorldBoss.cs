/*
 * Holds one world-boss row: scene and position, combat stats, cost and limit fields, and six
 * integer item lists, each read through a Get method by index and sized by a Length property that
 * returns its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WorldBoss table (002_Lib/Resources/Tables/FB_WorldBoss.txt), filled by column name.</summary>
	public class FB_WorldBoss
	{
		public int Id;
		public int BossFirstKillFakeObjID;
		public int CostItemID;
		public int FakeObjID;
		public int GetRewardMdId;
		public int SceneID;
		public int AwardType;
		public int BossMoney;
		public int Class;
		public int CostNum;
		/// <summary>
		/// Dodge, Hit, MaxHP, PAttack and PMDefense are long, so they can hold values past int's
		/// 2,147,483,647 limit; the other numeric stats are int.
		/// </summary>
		public long Dodge;
		public int EquipmentOorder;
		public int GoldAttackElectric;
		public int GoldAttackFire;
		public int GoldAttackForst;
		public int GoldAttackIce;
		public int GoldAttackSnow;
		public int GoldAttackThunder;
		public int GoldDefenceFire;
		public int GoldDefenceForst;
		public int GoldDefenceIce;
		public int GoldDefenceSnow;
		public int GoldDefenceThunder;
		public int GoldDefencekElectric;
		public long Hit;
		public string Icon;
		public bool IsFirstKillShow;
		public int KillCountMDid;
		public int LevelLimit;
		public long MaxHP;
		public int MoneyCost;
		public int OfflineExp;
		public long PAttack;
		public int PKDistance;
		public long PMDefense;
		public int Param;
		/// <summary>
		/// Only X and Z coordinates are stored; this row has no PosY field.
		/// </summary>
		public float PosX;
		public float PosZ;
		public int RealIndex;
		public int RefreshLevel;
		public int RefreshType;
		public int ShowSkill;
		public int Tired;
		public int Type;
		public int VIPLimit;
		public int WorldBossKillMFid;
		/// <summary>
		/// The six lists start empty, so each Length is 0 until the list is filled, and any Get
		/// call before then throws.
		/// </summary>
		public List<int> FirstKillItemCountList = new List<int>();
		public List<int> FirstKillItemIDList = new List<int>();
		public List<int> KillItemCountList = new List<int>();
		public List<int> KillItemIDList = new List<int>();
		public List<int> ShowItemIDList = new List<int>();
		public List<int> SureDropItemIDList = new List<int>();

		/// <summary>
		/// Each Get indexes only its own list; an index valid for FirstKillItemIDList can still
		/// throw ArgumentOutOfRangeException here if this list is shorter, since nothing keeps the
		/// lengths equal.
		/// </summary>
		public int GetFirstKillItemCountList(int index)
		{
			return FirstKillItemCountList[index];
		}

		public int FirstKillItemCountListLength
		{
			get { return FirstKillItemCountList.Count; }
		}

		public int GetFirstKillItemIDList(int index)
		{
			return FirstKillItemIDList[index];
		}

		public int FirstKillItemIDListLength
		{
			get { return FirstKillItemIDList.Count; }
		}

		public int GetKillItemCountList(int index)
		{
			return KillItemCountList[index];
		}

		public int KillItemCountListLength
		{
			get { return KillItemCountList.Count; }
		}

		public int GetKillItemIDList(int index)
		{
			return KillItemIDList[index];
		}

		public int KillItemIDListLength
		{
			get { return KillItemIDList.Count; }
		}

		public int GetShowItemIDList(int index)
		{
			return ShowItemIDList[index];
		}

		public int ShowItemIDListLength
		{
			get { return ShowItemIDList.Count; }
		}

		/// <summary>
		/// Same pattern for the sure-drop list; valid indexes run from 0 to
		/// SureDropItemIDListLength minus 1.
		/// </summary>
		public int GetSureDropItemIDList(int index)
		{
			return SureDropItemIDList[index];
		}

		public int SureDropItemIDListLength
		{
			get { return SureDropItemIDList.Count; }
		}
	}
}
