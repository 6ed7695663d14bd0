using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the AutoBindBase table (002_Lib/Resources/Tables/FB_AutoBindBase.txt), filled by column name.</summary>
	public class FB_AutoBindBase
	{
		public int Id;
		public int Class;
		public string ClassName;
		public string Name;
		public int Type;
		public string TypeName;
	}
}
