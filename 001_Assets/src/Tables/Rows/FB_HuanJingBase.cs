/*
 * Stores public scalar fields and one list of strings, read by position through GetIconButtonList
 * and counted by IconButtonListLength.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the HuanJingBase table (002_Lib/Resources/Tables/FB_HuanJingBase.txt), filled by column name.</summary>
	public class FB_HuanJingBase
	{
		public int Id;
		public string HuanJingEquip;
		public int Modle;
		public string Name;
		public string StoryInfo;
		public string StoryTitle;
		public int Type;
		public int UnlockParam;
		public List<string> IconButtonList = new List<string>();

		/// <summary>
		/// Returns the string at index; an index below 0 or at or past IconButtonListLength throws
		/// ArgumentOutOfRangeException from List&lt;T&gt;.
		/// </summary>
		public string GetIconButtonList(int index)
		{
			return IconButtonList[index];
		}

		public int IconButtonListLength
		{
			get { return IconButtonList.Count; }
		}
	}
}
