using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHXianYuShengHuiAward table (002_Lib/Resources/Tables/FB_SYHXianYuShengHuiAward.txt), filled by column name.</summary>
	public class FB_SYHXianYuShengHuiAward
	{
		public int DicId;
		public int XianYuId;
		public int AwardIdex;
		public int LevelLimit;
		public int Parm;
		public int ParmSec;
		public List<int> ShowItemList = new List<int>();

		public int GetShowItemList(int index)
		{
			return ShowItemList[index];
		}

		public int ShowItemListLength
		{
			get { return ShowItemList.Count; }
		}
	}
}
