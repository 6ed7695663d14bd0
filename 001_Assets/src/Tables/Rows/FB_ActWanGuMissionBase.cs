/*
 * Holds one mission row with two int lists, BonusIDList and BonusNumList. Each getter indexes its
 * list directly, so loop below the matching Length property; the lists start empty, giving Length
 * 0 when never filled.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActWanGuMissionBase table (002_Lib/Resources/Tables/FB_ActWanGuMissionBase.txt), filled by column name.</summary>
	public class FB_ActWanGuMissionBase
	{
		public int ID;
		public int ClassID;
		public int StrDictID;
		public int SubClassID;
		public int GoalNum;
		public List<int> BonusIDList = new List<int>();
		public List<int> BonusNumList = new List<int>();

		public int GetBonusIDList(int index)
		{
			return BonusIDList[index];
		}

		public int BonusIDListLength
		{
			get { return BonusIDList.Count; }
		}

		public int GetBonusNumList(int index)
		{
			return BonusNumList[index];
		}

		public int BonusNumListLength
		{
			get { return BonusNumList.Count; }
		}
	}
}
