using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the EternalTreasureReward table (002_Lib/Resources/Tables/FB_EternalTreasureReward.txt), filled by column name.</summary>
	public class FB_EternalTreasureReward
	{
		public int ID;
		public int DicId;
		public int FlagId;
		public int Level;
		public int ScoreLimit;
		public List<int> BonusIndexList = new List<int>();

		public int GetBonusIndexList(int index)
		{
			return BonusIndexList[index];
		}

		public int BonusIndexListLength
		{
			get { return BonusIndexList.Count; }
		}
	}
}
