/*
 * Holds three integer cost fields and two attribute lists read through getter and Length pairs.
 * The getters make no checks beyond those that List itself makes.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the OldGodItemLevelUp table (002_Lib/Resources/Tables/FB_OldGodItemLevelUp.txt), filled by column name.</summary>
	public class FB_OldGodItemLevelUp
	{
		public int MoneyCost;
		public int MoneyType;
		/// <summary>
		/// An int that is 0 when unset; multiplying it by a large count in int arithmetic can
		/// overflow, so widen to long before multiplying.
		/// </summary>
		public int PerTimeMoneyCost;
		public List<int> BaseAttrIdList = new List<int>();
		public List<int> BaseAttrValueList = new List<int>();

		public int GetBaseAttrIdList(int index)
		{
			return BaseAttrIdList[index];
		}

		public int BaseAttrIdListLength
		{
			get { return BaseAttrIdList.Count; }
		}

		public int GetBaseAttrValueList(int index)
		{
			return BaseAttrValueList[index];
		}

		public int BaseAttrValueListLength
		{
			get { return BaseAttrValueList.Count; }
		}
	}
}
