using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the PassiveSkillBase table (002_Lib/Resources/Tables/FB_PassiveSkillBase.txt), filled by column name.</summary>
	public class FB_PassiveSkillBase
	{
		public int ID;
		public int DamageBoardID;
		public int SkillDescId;
		public int SoundId;
		public int CoolDownTime;
		public string Icon;
		public string Name;
	}
}
