using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the AchievementSubClass table (002_Lib/Resources/Tables/FB_AchievementSubClass.txt), filled by column name.</summary>
	public class FB_AchievementSubClass
	{
		public int ID;
		public string Name;
		public List<int> AchievementIDList = new List<int>();

		public int GetAchievementIDList(int index)
		{
			return AchievementIDList[index];
		}

		public int AchievementIDListLength
		{
			get { return AchievementIDList.Count; }
		}
	}
}
