/*
 * Holds one row of two int columns and seven lists, four of strings and three of ints, each with a
 * Get method that indexes the list and a Length property that returns its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the UIInfo table (002_Lib/Resources/Tables/FB_UIInfo.txt), filled by column name.</summary>
	public class FB_UIInfo
	{
		public int Id;
		/// <summary>
		/// DiamondTabCount is a separate column that nothing here ties to the length of any tab
		/// list, so code looping on it must still check each list's Length before indexing.
		/// </summary>
		public int DiamondTabCount;
		public List<string> CommonTitleTextList = new List<string>();
		/// <summary>
		/// Getters for the string lists return string and the rest return int, but every Length
		/// property returns int.
		/// </summary>
		public List<string> DiamondTabDefaultSpriteList = new List<string>();
		public List<string> DiamondTabSelectSpriteList = new List<string>();
		public List<int> DimondTabFunctionIdList = new List<int>();
		public List<string> DimondTabLabelList = new List<string>();
		public List<int> MoreInfoContentIdList = new List<int>();
		public List<int> MoreInfoTitleIdList = new List<int>();

		public string GetCommonTitleTextList(int index)
		{
			return CommonTitleTextList[index];
		}

		public int CommonTitleTextListLength
		{
			get { return CommonTitleTextList.Count; }
		}

		public string GetDiamondTabDefaultSpriteList(int index)
		{
			return DiamondTabDefaultSpriteList[index];
		}

		public int DiamondTabDefaultSpriteListLength
		{
			get { return DiamondTabDefaultSpriteList.Count; }
		}

		public string GetDiamondTabSelectSpriteList(int index)
		{
			return DiamondTabSelectSpriteList[index];
		}

		public int DiamondTabSelectSpriteListLength
		{
			get { return DiamondTabSelectSpriteList.Count; }
		}

		public int GetDimondTabFunctionIdList(int index)
		{
			return DimondTabFunctionIdList[index];
		}

		public int DimondTabFunctionIdListLength
		{
			get { return DimondTabFunctionIdList.Count; }
		}

		public string GetDimondTabLabelList(int index)
		{
			return DimondTabLabelList[index];
		}

		public int DimondTabLabelListLength
		{
			get { return DimondTabLabelList.Count; }
		}

		/// <summary>
		/// MoreInfoContentIdList and MoreInfoTitleIdList are independent, so with three content ids
		/// and two title ids, index 2 works in the first getter and throws in the second.
		/// </summary>
		public int GetMoreInfoContentIdList(int index)
		{
			return MoreInfoContentIdList[index];
		}

		public int MoreInfoContentIdListLength
		{
			get { return MoreInfoContentIdList.Count; }
		}

		public int GetMoreInfoTitleIdList(int index)
		{
			return MoreInfoTitleIdList[index];
		}

		public int MoreInfoTitleIdListLength
		{
			get { return MoreInfoTitleIdList.Count; }
		}
	}
}
