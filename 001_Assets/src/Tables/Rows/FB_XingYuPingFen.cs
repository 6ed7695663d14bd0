using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the XingYuPingFen table (002_Lib/Resources/Tables/FB_XingYuPingFen.txt), filled by column name.</summary>
	public class FB_XingYuPingFen
	{
		public List<int> RandomItemIdList = new List<int>();

		public int GetRandomItemIdList(int index)
		{
			return RandomItemIdList[index];
		}

		public int RandomItemIdListLength
		{
			get { return RandomItemIdList.Count; }
		}
	}
}
