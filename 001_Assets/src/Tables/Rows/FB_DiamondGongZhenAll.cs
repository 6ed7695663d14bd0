/*
 * Holds one row with a LvSum column, int attribute ids, and float attribute values read by index.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the DiamondGongZhenAll table (002_Lib/Resources/Tables/FB_DiamondGongZhenAll.txt), filled by column name.</summary>
	public class FB_DiamondGongZhenAll
	{
		public int LvSum;
		public List<int> AttrIdList = new List<int>();
		/// <summary>
		/// These values are float, unlike the int AttrValueList in FB_DiamondGongZhen, so
		/// GetAttrValueList returns float.
		/// </summary>
		public List<float> AttrValueList = new List<float>();

		public int GetAttrIdList(int index)
		{
			return AttrIdList[index];
		}

		public int AttrIdListLength
		{
			get { return AttrIdList.Count; }
		}

		public float GetAttrValueList(int index)
		{
			return AttrValueList[index];
		}

		public int AttrValueListLength
		{
			get { return AttrValueList.Count; }
		}
	}
}
