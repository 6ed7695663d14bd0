using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MissionFailedBase table (002_Lib/Resources/Tables/FB_MissionFailedBase.txt), filled by column name.</summary>
	public class FB_MissionFailedBase
	{
		public List<int> FailedIDList = new List<int>();

		public int GetFailedIDList(int index)
		{
			return FailedIDList[index];
		}

		public int FailedIDListLength
		{
			get { return FailedIDList.Count; }
		}
	}
}
