/*
 * Row holder with cost and position fields plus two int list columns, each read through an index
 * getter and a Count-backed length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ChangeJob8ComprehendUp table (002_Lib/Resources/Tables/FB_ChangeJob8ComprehendUp.txt), filled by column name.</summary>
	public class FB_ChangeJob8ComprehendUp
	{
		public int Id;
		public int CostItemId;
		public int ActiveProgressNum;
		public int ComprehendPos;
		public int CostItemNum;
		public string PartName;
		/// <summary>
		/// Starts empty, so a row without values reports zero; its length is independent of
		/// AttrValueList.
		/// </summary>
		public List<int> AttrIdList = new List<int>();
		public List<int> AttrValueList = new List<int>();

		public int GetAttrIdList(int index)
		{
			return AttrIdList[index];
		}

		public int AttrIdListLength
		{
			get { return AttrIdList.Count; }
		}

		public int GetAttrValueList(int index)
		{
			return AttrValueList[index];
		}

		public int AttrValueListLength
		{
			get { return AttrValueList.Count; }
		}
	}
}
