using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the TipsEquipList table (002_Lib/Resources/Tables/FB_TipsEquipList.txt), filled by column name.</summary>
	public class FB_TipsEquipList
	{
		public List<int> UseParamList = new List<int>();

		public int GetUseParamList(int index)
		{
			return UseParamList[index];
		}

		public int UseParamListLength
		{
			get { return UseParamList.Count; }
		}
	}
}
