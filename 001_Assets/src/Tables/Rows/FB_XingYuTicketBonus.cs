/*
 * Holds one row with an id, a limit, mission text and two integer lists, each read by index
 * through a Get method and sized by a Length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the XingYuTicketBonus table (002_Lib/Resources/Tables/FB_XingYuTicketBonus.txt), filled by column name.</summary>
	public class FB_XingYuTicketBonus
	{
		public int ID;
		public int Limit;
		public string MissionDesc;
		public List<int> NumList = new List<int>();
		public List<int> RewardList = new List<int>();

		public int GetNumList(int index)
		{
			return NumList[index];
		}

		public int NumListLength
		{
			get { return NumList.Count; }
		}

		/// <summary>
		/// Throws for any index at or past RewardListLength.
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
