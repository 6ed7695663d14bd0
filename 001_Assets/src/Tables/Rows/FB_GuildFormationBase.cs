/*
 * Stores one row's current and dict ids, attribute type and a float PersonAttr, plus cost money
 * and cost type lists; each getter indexes its list directly and each Length returns that list's
 * Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the GuildFormationBase table (002_Lib/Resources/Tables/FB_GuildFormationBase.txt), filled by column name.</summary>
	public class FB_GuildFormationBase
	{
		public int CurrID;
		public int DictID;
		public int AttrType;
		public float PersonAttr;
		public List<int> CostMoneyList = new List<int>();
		public List<int> CostTypeList = new List<int>();

		public int GetCostMoneyList(int index)
		{
			return CostMoneyList[index];
		}

		public int CostMoneyListLength
		{
			get { return CostMoneyList.Count; }
		}

		public int GetCostTypeList(int index)
		{
			return CostTypeList[index];
		}

		public int CostTypeListLength
		{
			get { return CostTypeList.Count; }
		}
	}
}
