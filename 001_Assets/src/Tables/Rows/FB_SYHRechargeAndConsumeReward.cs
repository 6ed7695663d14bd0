using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHRechargeAndConsumeReward table (002_Lib/Resources/Tables/FB_SYHRechargeAndConsumeReward.txt), filled by column name.</summary>
	public class FB_SYHRechargeAndConsumeReward
	{
		public int DescStrId;
		public int GoldStrId;
		public int NameStrId;
		public int AwardIndex;
		public int Count;
		public List<int> GoldList = new List<int>();

		public int GetGoldList(int index)
		{
			return GoldList[index];
		}

		public int GoldListLength
		{
			get { return GoldList.Count; }
		}
	}
}
