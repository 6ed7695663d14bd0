using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SkillBase table (002_Lib/Resources/Tables/FB_SkillBase.txt), filled by column name.</summary>
	public class FB_SkillBase
	{
		public int LevelUpID;
		public string Icon;
		public bool IsAutoSelectTar;
		public int SelLogic;
		public int SkillClass;
		public int TargetType;
		public int IsMove;
		public int IsMoveBreak;
	}
}
