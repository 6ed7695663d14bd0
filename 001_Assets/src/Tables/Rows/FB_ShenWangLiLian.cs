using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShenWangLiLian table (002_Lib/Resources/Tables/FB_ShenWangLiLian.txt), filled by column name.</summary>
	public class FB_ShenWangLiLian
	{
		public int ID;
		public int DicStrId;
		public int RewaredId;
		public int GoalNum;
		public int GoalType;
		public int RewaredNum;
		public List<int> ItemIdList = new List<int>();

		public int GetItemIdList(int index)
		{
			return ItemIdList[index];
		}

		public int ItemIdListLength
		{
			get { return ItemIdList.Count; }
		}
	}
}
