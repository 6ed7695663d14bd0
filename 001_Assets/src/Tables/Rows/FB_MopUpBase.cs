using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MopUpBase table (002_Lib/Resources/Tables/FB_MopUpBase.txt), filled by column name.</summary>
	public class FB_MopUpBase
	{
		public int ItemID;
		public int LimitLvl;
		public List<int> CountMaxList = new List<int>();

		public int GetCountMaxList(int index)
		{
			return CountMaxList[index];
		}

		public int CountMaxListLength
		{
			get { return CountMaxList.Count; }
		}
	}
}
