using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the PoseBase table (002_Lib/Resources/Tables/FB_PoseBase.txt), filled by column name.</summary>
	public class FB_PoseBase
	{
		public int Id;
		public int AchievementID;
		public int AnimationID;
		public int TextID;
		public int UnlockID;
		public string IconPath;
		public bool IsUsePaoPao;
		public string Name;
	}
}
