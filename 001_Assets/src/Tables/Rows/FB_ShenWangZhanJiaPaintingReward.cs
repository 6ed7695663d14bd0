/*
 * Holds four ints plus PayItemIdList and PayItemNunList, both created empty and read through index
 * getters and Count-based lengths.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShenWangZhanJiaPaintingReward table (002_Lib/Resources/Tables/FB_ShenWangZhanJiaPaintingReward.txt), filled by column name.</summary>
	public class FB_ShenWangZhanJiaPaintingReward
	{
		public int ID;
		public int ItemId;
		public int Exp;
		public int ItemNum;
		public List<int> PayItemIdList = new List<int>();
		/// <summary>
		/// PayItemNunList is a separate list, and its count is not checked against PayItemIdList
		/// here.
		/// </summary>
		public List<int> PayItemNunList = new List<int>();

		public int GetPayItemIdList(int index)
		{
			return PayItemIdList[index];
		}

		public int PayItemIdListLength
		{
			get { return PayItemIdList.Count; }
		}

		public int GetPayItemNunList(int index)
		{
			return PayItemNunList[index];
		}

		public int PayItemNunListLength
		{
			get { return PayItemNunList.Count; }
		}
	}
}
