using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the GodWordCharm table (002_Lib/Resources/Tables/FB_GodWordCharm.txt), filled by column name.</summary>
	public class FB_GodWordCharm
	{
		public int StrDictionryID;
		public int CraftReq;
		public string Icon;
		public string Name;
		public List<int> CraftItemList = new List<int>();

		public int GetCraftItemList(int index)
		{
			return CraftItemList[index];
		}

		public int CraftItemListLength
		{
			get { return CraftItemList.Count; }
		}
	}
}
