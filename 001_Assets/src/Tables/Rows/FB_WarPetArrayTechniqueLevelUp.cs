using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WarPetArrayTechniqueLevelUp table (002_Lib/Resources/Tables/FB_WarPetArrayTechniqueLevelUp.txt), filled by column name.</summary>
	public class FB_WarPetArrayTechniqueLevelUp
	{
		public int PetExp;
		public int UnLockItem;
		public int UnLockItemNum;
		public List<int> AttrValList = new List<int>();

		public int GetAttrValList(int index)
		{
			return AttrValList[index];
		}

		public int AttrValListLength
		{
			get { return AttrValList.Count; }
		}
	}
}
