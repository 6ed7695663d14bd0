using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CharXingHun table (002_Lib/Resources/Tables/FB_CharXingHun.txt), filled by column name.</summary>
	public class FB_CharXingHun
	{
		public int AppearEffectId;
		public int CharModelId;
		public int DisappearEffectId;
		public float FlyOffsetY;
		public float ModelOffsetY;
		public string Name;
	}
}
