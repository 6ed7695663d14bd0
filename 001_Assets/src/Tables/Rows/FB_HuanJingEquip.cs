using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the HuanJingEquip table (002_Lib/Resources/Tables/FB_HuanJingEquip.txt), filled by column name.</summary>
	public class FB_HuanJingEquip
	{
		public int ID;
		public int Quality;
		public string TitleEquip;
		public string TitleEquipInfo;
		public List<int> HuanJingBaseIdList = new List<int>();

		public int GetHuanJingBaseIdList(int index)
		{
			return HuanJingBaseIdList[index];
		}

		public int HuanJingBaseIdListLength
		{
			get { return HuanJingBaseIdList.Count; }
		}
	}
}
