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
		public int RowNum;
		public string Icon;
		public string NameLabel;
		public List<int> ParamList = new List<int>();

		public int GetParamList(int index)
		{
			return ParamList[index];
		}

		public int ParamListLength
		{
			get { return ParamList.Count; }
		}
	}
}
