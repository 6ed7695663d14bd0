using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShengLingCopyScene table (002_Lib/Resources/Tables/FB_ShengLingCopyScene.txt), filled by column name.</summary>
	public class FB_ShengLingCopyScene
	{
		public int Id;
		public int RoleBaseAttrId;
		public int Type;
		public int UnLockLevel;
		public List<int> ItemList = new List<int>();

		public int GetItemList(int index)
		{
			return ItemList[index];
		}

		public int ItemListLength
		{
			get { return ItemList.Count; }
		}
	}
}
