using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the BottomRightMenu table (002_Lib/Resources/Tables/FB_BottomRightMenu.txt), filled by column name.</summary>
	public class FB_BottomRightMenu
	{
		public int ID;
		public int FunctionBaseID;
		public int SortId;
		public string Icon;
		public string Name;
		public string NameLabel;
		public int UIInfo;
	}
}
