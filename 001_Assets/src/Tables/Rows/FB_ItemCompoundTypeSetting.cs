using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ItemCompoundTypeSetting table (002_Lib/Resources/Tables/FB_ItemCompoundTypeSetting.txt), filled by column name.</summary>
	public class FB_ItemCompoundTypeSetting
	{
		public int FunctionOpenID;
		public string Name;
	}
}
