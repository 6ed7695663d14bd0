using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the TopLeftMenu table (002_Lib/Resources/Tables/FB_TopLeftMenu.txt), filled by column name.</summary>
	public class FB_TopLeftMenu
	{
		public int ID;
		public int FunctionBaseID;
		public int SortId;
		public bool IsStillShow;
		public int Type;
	}
}
