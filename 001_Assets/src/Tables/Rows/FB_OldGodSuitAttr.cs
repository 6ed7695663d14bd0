using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the OldGodSuitAttr table (002_Lib/Resources/Tables/FB_OldGodSuitAttr.txt), filled by column name.</summary>
	public class FB_OldGodSuitAttr
	{
		public string Name;
		public string StepName;
	}
}
