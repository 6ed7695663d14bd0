using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the OptionType table (002_Lib/Resources/Tables/FB_OptionType.txt), filled by column name.</summary>
	public class FB_OptionType
	{
		public int Id;
		public List<int> OptionList = new List<int>();

		public int GetOptionList(int index)
		{
			return OptionList[index];
		}

		public int OptionListLength
		{
			get { return OptionList.Count; }
		}
	}
}
