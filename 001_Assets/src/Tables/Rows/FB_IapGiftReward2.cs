/*
 * Stores ids, limit and refresh values, display fields and four integer item lists, each with a
 * Get method and a Length property. It also declares a nested ERefreshType enum.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the IapGiftReward2 table (002_Lib/Resources/Tables/FB_IapGiftReward2.txt), filled by column name.</summary>
	public class FB_IapGiftReward2
	{
		public int Id;
		public int Infor;
		public int LimitValue;
		public int RefreshType;
		public int ShowModel;
		public string ShowPassiveSkillMain;
		public string ShowPassiveSkillMinor;
		public List<int> DailyItemCountList = new List<int>();
		public List<int> DailyItemIdList = new List<int>();
		public List<int> ItemCountList = new List<int>();
		public List<int> ItemIdList = new List<int>();

		/// <summary>
		/// Members take implicit values in declaration order: Day 0, Forever 1, Month 2, Week 3.
		/// Inserting or reordering a member changes every value after it.
		/// </summary>
		public enum ERefreshType
		{
			Day,
			Forever,
			Month,
			Week,
		}

		public int GetDailyItemCountList(int index)
		{
			return DailyItemCountList[index];
		}

		public int DailyItemCountListLength
		{
			get { return DailyItemCountList.Count; }
		}

		/// <summary>
		/// DailyItemIdList and DailyItemCountList are separate lists; pair them by index only up to
		/// the shorter length.
		/// </summary>
		public int GetDailyItemIdList(int index)
		{
			return DailyItemIdList[index];
		}

		public int DailyItemIdListLength
		{
			get { return DailyItemIdList.Count; }
		}

		public int GetItemCountList(int index)
		{
			return ItemCountList[index];
		}

		public int ItemCountListLength
		{
			get { return ItemCountList.Count; }
		}

		public int GetItemIdList(int index)
		{
			return ItemIdList[index];
		}

		public int ItemIdListLength
		{
			get { return ItemIdList.Count; }
		}
	}
}
