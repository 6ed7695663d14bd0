/*
 * Holds one row of ids and display strings plus ShowItemIDList, which is read through
 * GetShowItemIDList by index and sized by ShowItemIDListLength.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShiLianBoss table (002_Lib/Resources/Tables/FB_ShiLianBoss.txt), filled by column name.</summary>
	public class FB_ShiLianBoss
	{
		public int ID;
		public int DictID;
		public int DropDescID;
		public int FakeObjID;
		public int TeamPlatformId;
		public string BgName;
		public string BossName;
		public string Bossicon;
		public string CSName;
		public int LevelLimit;
		public string TitalName;
		public List<int> ShowItemIDList = new List<int>();

		/// <summary>
		/// Throws ArgumentOutOfRangeException for an index outside 0 to ShowItemIDListLength minus
		/// one.
		/// </summary>
		public int GetShowItemIDList(int index)
		{
			return ShowItemIDList[index];
		}

		public int ShowItemIDListLength
		{
			get { return ShowItemIDList.Count; }
		}
	}
}
