/*
 * Holds one row with an ID and two integer lists, each exposed through a Get method that indexes
 * it and a Length property that returns its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the XingYuReward table (002_Lib/Resources/Tables/FB_XingYuReward.txt), filled by column name.</summary>
	public class FB_XingYuReward
	{
		public int ID;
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
