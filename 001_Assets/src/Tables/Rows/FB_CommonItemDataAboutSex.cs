using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CommonItemDataAboutSex table (002_Lib/Resources/Tables/FB_CommonItemDataAboutSex.txt), filled by column name.</summary>
	public class FB_CommonItemDataAboutSex
	{
		public int MenAtlasName;
		public string MenIcon;
		public int WomenAtlasName;
		public string WomenIcon;
	}
}
