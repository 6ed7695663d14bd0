using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the XianYuZhiYiChapterBase table (002_Lib/Resources/Tables/FB_XianYuZhiYiChapterBase.txt), filled by column name.</summary>
	public class FB_XianYuZhiYiChapterBase
	{
		public int ID;
		public string Name;
		public List<int> BookIDList = new List<int>();

		public int GetBookIDList(int index)
		{
			return BookIDList[index];
		}

		public int BookIDListLength
		{
			get { return BookIDList.Count; }
		}
	}
}
