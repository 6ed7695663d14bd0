/*
 * Holds one row's item ids, costs, counts, ratios and flags, plus two int lists read by index
 * getters and sized by Length properties.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the FindRewardBase table (002_Lib/Resources/Tables/FB_FindRewardBase.txt), filled by column name.</summary>
	public class FB_FindRewardBase
	{
		public int HighGoldItemId;
		public int LowGoldItemId;
		public int MDId;
		public int VipMDId;
		public int AddYuanShenExpIndex;
		public int FindType;
		public int HighCost;
		/// <summary>
		/// HighGoldItemCount and LowGoldItemCount are long while the cost and ratio fields are int,
		/// so arithmetic that mixes them widens to long and storing the result back in an int needs
		/// a cast.
		/// </summary>
		public long HighGoldItemCount;
		public int HighRatio;
		public bool IsVIP;
		public int LowCost;
		public long LowGoldItemCount;
		public int LowRatio;
		public string Name;
		public int Ratio;
		public List<int> ActicityBaseIDList = new List<int>();
		public List<int> ParamList = new List<int>();

		public int GetActicityBaseIDList(int index)
		{
			return ActicityBaseIDList[index];
		}

		public int ActicityBaseIDListLength
		{
			get { return ActicityBaseIDList.Count; }
		}

		public int GetParamList(int index)
		{
			return ParamList[index];
		}

		public int ParamListLength
		{
			get { return ParamList.Count; }
		}
	}
}
