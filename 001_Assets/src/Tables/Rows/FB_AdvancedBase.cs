/*
 * Plain row holder: scalar columns as public fields, and two list columns each exposed through an
 * index getter and a count property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the AdvancedBase table (002_Lib/Resources/Tables/FB_AdvancedBase.txt), filled by column name.</summary>
	public class FB_AdvancedBase
	{
		public int ID;
		public int ItemID;
		public int AdvancedLevel;
		public string Icon;
		public string LableColor;
		public string Name;
		public int PayItem;
		/// <summary>
		/// Starts empty, so a row with no values here reports a length of zero rather than null.
		/// </summary>
		public List<float> AddAttrList = new List<float>();
		public List<int> AddAttrTypeList = new List<int>();

		public float GetAddAttrList(int index)
		{
			return AddAttrList[index];
		}

		public int AddAttrListLength
		{
			get { return AddAttrList.Count; }
		}

		public int GetAddAttrTypeList(int index)
		{
			return AddAttrTypeList[index];
		}

		public int AddAttrTypeListLength
		{
			get { return AddAttrTypeList.Count; }
		}
	}
}
