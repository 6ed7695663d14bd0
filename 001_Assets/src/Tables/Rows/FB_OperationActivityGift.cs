/*
 * Holds one gift row of integer settings and four integer lists. Each list has a getter that
 * indexes it and a Length property that returns its Count. The lists are independent, so no list's
 * length bounds another's.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the OperationActivityGift table (002_Lib/Resources/Tables/FB_OperationActivityGift.txt), filled by column name.</summary>
	public class FB_OperationActivityGift
	{
		public int ID;
		public int GiftJobNum;
		public int GiftLevel;
		public int NumLimit;
		public int Param;
		/// <summary>
		/// A plain int field; nothing here ties it to TwoGiftJobIdListLength, so take the count
		/// from the list when indexing.
		/// </summary>
		public int TwoGiftJobNum;
		public int Type;
		public List<int> GiftIDList = new List<int>();
		public List<int> GiftJobIDList = new List<int>();
		public List<int> GiftNumList = new List<int>();
		public List<int> TwoGiftJobIdList = new List<int>();

		public int GetGiftIDList(int index)
		{
			return GiftIDList[index];
		}

		public int GiftIDListLength
		{
			get { return GiftIDList.Count; }
		}

		public int GetGiftJobIDList(int index)
		{
			return GiftJobIDList[index];
		}

		public int GiftJobIDListLength
		{
			get { return GiftJobIDList.Count; }
		}

		public int GetGiftNumList(int index)
		{
			return GiftNumList[index];
		}

		public int GiftNumListLength
		{
			get { return GiftNumList.Count; }
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException when index is negative or not below
		/// TwoGiftJobIdListLength.
		/// </summary>
		public int GetTwoGiftJobIdList(int index)
		{
			return TwoGiftJobIdList[index];
		}

		public int TwoGiftJobIdListLength
		{
			get { return TwoGiftJobIdList.Count; }
		}
	}
}
