using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the AllActivity table (002_Lib/Resources/Tables/FB_AllActivity.txt), filled by column name.</summary>
	public class FB_AllActivity
	{
		public int Id;
		public int UIID;
		public string Name;
	}
}
