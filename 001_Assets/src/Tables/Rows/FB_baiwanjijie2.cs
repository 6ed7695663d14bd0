/*
 * Holds one row with the same fields, lists and accessors as FB_baiwanjijie; the two classes share
 * no base type, so a row of one cannot be used where the other is expected.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the baiwanjijie2 table (002_Lib/Resources/Tables/FB_baiwanjijie2.txt), filled by column name.</summary>
	public class FB_baiwanjijie2
	{
		public int ID;
		public int Combat;
		public int ResPath;
		/// <summary>
		/// All five lists start empty, so each Length reads 0 and any Get call throws until the
		/// list is filled.
		/// </summary>
		public List<int> ItemIdList = new List<int>();
		public List<int> MaxIiemList = new List<int>();
		public List<string> NameIdList = new List<string>();
		public List<int> ParamIdList = new List<int>();
		public List<int> UiInfoIdList = new List<int>();

		public int GetItemIdList(int index)
		{
			return ItemIdList[index];
		}

		public int ItemIdListLength
		{
			get { return ItemIdList.Count; }
		}

		public int GetMaxIiemList(int index)
		{
			return MaxIiemList[index];
		}

		public int MaxIiemListLength
		{
			get { return MaxIiemList.Count; }
		}

		/// <summary>
		/// Returns string, the only non-int element type in this row.
		/// </summary>
		public string GetNameIdList(int index)
		{
			return NameIdList[index];
		}

		public int NameIdListLength
		{
			get { return NameIdList.Count; }
		}

		public int GetParamIdList(int index)
		{
			return ParamIdList[index];
		}

		public int ParamIdListLength
		{
			get { return ParamIdList.Count; }
		}

		public int GetUiInfoIdList(int index)
		{
			return UiInfoIdList[index];
		}

		public int UiInfoIdListLength
		{
			get { return UiInfoIdList.Count; }
		}
	}
}
