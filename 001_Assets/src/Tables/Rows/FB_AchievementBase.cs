/*
 * Holds one achievement row in public fields plus three lists, BonusIDList, BonusNumList and
 * BonusTypeList, each read through a GetX(index) getter and bounded by its Length property. Each
 * getter indexes its list directly, so an index below 0 or at or past Length throws
 * ArgumentOutOfRangeException.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the AchievementBase table (002_Lib/Resources/Tables/FB_AchievementBase.txt), filled by column name.</summary>
	public class FB_AchievementBase
	{
		public int ID;
		public int ClassID;
		public int StrDictID;
		public int SubClassID;
		public int AchievementPoint;
		/// <summary>
		/// Declared long, unlike the int fields, so a goal count past int range still fits.
		/// </summary>
		public long GoalNum;
		public string Icon;
		public string Name;
		public bool ShowAtClient;
		public bool ShowNearList;
		public List<int> BonusIDList = new List<int>();
		public List<int> BonusNumList = new List<int>();
		public List<global::Shark.EAchievementBonusType> BonusTypeList = new List<global::Shark.EAchievementBonusType>();

		public int GetBonusIDList(int index)
		{
			return BonusIDList[index];
		}

		public int BonusIDListLength
		{
			get { return BonusIDList.Count; }
		}

		public int GetBonusNumList(int index)
		{
			return BonusNumList[index];
		}

		public int BonusNumListLength
		{
			get { return BonusNumList.Count; }
		}

		public global::Shark.EAchievementBonusType GetBonusTypeList(int index)
		{
			return BonusTypeList[index];
		}

		public int BonusTypeListLength
		{
			get { return BonusTypeList.Count; }
		}
	}
}
