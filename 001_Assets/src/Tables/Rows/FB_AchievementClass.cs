using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the AchievementClass table (002_Lib/Resources/Tables/FB_AchievementClass.txt), filled by column name.</summary>
	public class FB_AchievementClass
	{
		public int ID;
		public int CountPoint;
		public string Name;
		public List<int> SubClassIDList = new List<int>();

		public int GetSubClassIDList(int index)
		{
			return SubClassIDList[index];
		}

		public int SubClassIDListLength
		{
			get { return SubClassIDList.Count; }
		}
	}
}
