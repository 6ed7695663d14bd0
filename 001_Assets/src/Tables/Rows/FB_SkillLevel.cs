using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SkillLevel table (002_Lib/Resources/Tables/FB_SkillLevel.txt), filled by column name.</summary>
	public class FB_SkillLevel
	{
		public int ItemID;
		public int GoldType;
		public int LevelLimit;
		public string LevelUpDesc;
		public int NextLevel;
		public int PayGold;
		public int PayItem;
	}
}
