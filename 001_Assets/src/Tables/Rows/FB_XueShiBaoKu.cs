using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the XueShiBaoKu table (002_Lib/Resources/Tables/FB_XueShiBaoKu.txt), filled by column name.</summary>
	public class FB_XueShiBaoKu
	{
		public int CopySceneId;
		public int TeamPlatformId;
		public bool IsCanMopUp;
		public int LvlLimit;
		public List<int> ItemIDList = new List<int>();

		public int GetItemIDList(int index)
		{
			return ItemIDList[index];
		}

		public int ItemIDListLength
		{
			get { return ItemIDList.Count; }
		}
	}
}
