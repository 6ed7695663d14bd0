using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShengLingBase table (002_Lib/Resources/Tables/FB_ShengLingBase.txt), filled by column name.</summary>
	public class FB_ShengLingBase
	{
		public int Id;
		public int ItemId;
		public string Icon;
		public int ItemCount;
		public int UnlockLevel;
		public List<int> SpecialLevelList = new List<int>();

		public int GetSpecialLevelList(int index)
		{
			return SpecialLevelList[index];
		}

		public int SpecialLevelListLength
		{
			get { return SpecialLevelList.Count; }
		}
	}
}
