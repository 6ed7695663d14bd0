using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the EquipExtraAttr table (002_Lib/Resources/Tables/FB_EquipExtraAttr.txt), filled by column name.</summary>
	public class FB_EquipExtraAttr
	{
		public List<int> AttrList = new List<int>();

		public int GetAttrList(int index)
		{
			return AttrList[index];
		}

		public int AttrListLength
		{
			get { return AttrList.Count; }
		}
	}
}
