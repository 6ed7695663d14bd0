/*
 * Holds one row of ten scalar columns and one int list, ParamList, which is read through
 * GetParamList and ParamListLength.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the TopRightMenu table (002_Lib/Resources/Tables/FB_TopRightMenu.txt), filled by column name.</summary>
	public class FB_TopRightMenu
	{
		public int ID;
		public int FunctionBaseID;
		public int SortId;
		public string Icon;
		public bool IsStillShow;
		public string Name;
		public string NameLabel;
		public int RowNum;
		public int Type;
		public int UIInfo;
		public List<int> ParamList = new List<int>();

		/// <summary>
		/// An empty ParamList gives ParamListLength 0, and then every index throws.
		/// </summary>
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
