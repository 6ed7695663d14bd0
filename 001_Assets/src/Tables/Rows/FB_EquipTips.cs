using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the EquipTips table (002_Lib/Resources/Tables/FB_EquipTips.txt), filled by column name.</summary>
	public class FB_EquipTips
	{
		public List<int> AttrValueList = new List<int>();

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
