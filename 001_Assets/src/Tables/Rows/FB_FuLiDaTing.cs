/*
 * Holds one row's ids, a name, exp settings and two sets of money and item data, one prefixed
 * Normal and one prefixed YB, with four int lists read by index getters and counted by Length
 * properties.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the FuLiDaTing table (002_Lib/Resources/Tables/FB_FuLiDaTing.txt), filled by column name.</summary>
	public class FB_FuLiDaTing
	{
		public int Id;
		public int ActivityId;
		public int MFId;
		public bool CanUseAddExpRate;
		public int ExpIndex;
		public int MoneyCost;
		public int MoneyType;
		public string Name;
		public int NormalMoneyCost;
		public int NormalMoneyShow;
		public int NormalMoneyType;
		public int YBAddExpRate;
		public int YBMoneyCost;
		public int YBMoneyShow;
		public int YBMoneyType;
		/// <summary>
		/// The Normal and YB item lists come as count and id pairs; nothing here checks that each
		/// pair has equal counts, so a loop over both should be bounded by the smaller Length.
		/// </summary>
		public List<int> NormalItemCountList = new List<int>();
		public List<int> NormalItemIdList = new List<int>();
		public List<int> YBItemCountList = new List<int>();
		public List<int> YBItemIdList = new List<int>();

		public int GetNormalItemCountList(int index)
		{
			return NormalItemCountList[index];
		}

		public int NormalItemCountListLength
		{
			get { return NormalItemCountList.Count; }
		}

		public int GetNormalItemIdList(int index)
		{
			return NormalItemIdList[index];
		}

		public int NormalItemIdListLength
		{
			get { return NormalItemIdList.Count; }
		}

		public int GetYBItemCountList(int index)
		{
			return YBItemCountList[index];
		}

		public int YBItemCountListLength
		{
			get { return YBItemCountList.Count; }
		}

		public int GetYBItemIdList(int index)
		{
			return YBItemIdList[index];
		}

		public int YBItemIdListLength
		{
			get { return YBItemIdList.Count; }
		}
	}
}
