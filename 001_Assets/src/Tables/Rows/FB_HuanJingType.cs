using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the HuanJingType table (002_Lib/Resources/Tables/FB_HuanJingType.txt), filled by column name.</summary>
	public class FB_HuanJingType
	{
		public int Id;
		public int WorldId;
		public string LeftEffect;
		public string Name;
		public string UIIcon;
		public string WorldName;
		public List<string> IconList = new List<string>();

		public string GetIconList(int index)
		{
			return IconList[index];
		}

		public int IconListLength
		{
			get { return IconList.Count; }
		}
	}
}
