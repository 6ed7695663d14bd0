using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShenWangZhanJiaCSChapter table (002_Lib/Resources/Tables/FB_ShenWangZhanJiaCSChapter.txt), filled by column name.</summary>
	public class FB_ShenWangZhanJiaCSChapter
	{
		public int Id;
		public string ChapterName;
		public string ChapterStr;
		public string ChapterType;
		public List<int> ItemListList = new List<int>();

		public int GetItemListList(int index)
		{
			return ItemListList[index];
		}

		public int ItemListListLength
		{
			get { return ItemListList.Count; }
		}
	}
}
