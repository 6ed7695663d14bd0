/*
 * Holds one row with a group, rank min and max, a type and two integer lists, each read by index
 * through a Get method and sized by a Length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the XingYuPaiHang table (002_Lib/Resources/Tables/FB_XingYuPaiHang.txt), filled by column name.</summary>
	public class FB_XingYuPaiHang
	{
		public int Group;
		public int RankMax;
		public int RankMin;
		public int Type;
		public List<int> ParamList = new List<int>();
		public List<int> RewardList = new List<int>();

		public int GetParamList(int index)
		{
			return ParamList[index];
		}

		public int ParamListLength
		{
			get { return ParamList.Count; }
		}

		/// <summary>
		/// Indexes only RewardList, bounded by RewardListLength.
		/// </summary>
		public int GetRewardList(int index)
		{
			return RewardList[index];
		}

		public int RewardListLength
		{
			get { return RewardList.Count; }
		}
	}
}
