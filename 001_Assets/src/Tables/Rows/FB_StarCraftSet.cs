/*
 * Holds four limit values, the counts Star0Num through Star4Num, sprite and texture names, and
 * MarkSpritePosList. That string list is read through GetMarkSpritePosList and sized by
 * MarkSpritePosListLength.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the StarCraftSet table (002_Lib/Resources/Tables/FB_StarCraftSet.txt), filled by column name.</summary>
	public class FB_StarCraftSet
	{
		public int DownLimit;
		public int LeftLimit;
		public int MarkSpriteCount;
		public string MarkSpriteName;
		public int RightLimit;
		public int Star0Num;
		public int Star1Num;
		public int Star2Num;
		public int Star3Num;
		public int Star4Num;
		public string Texture;
		public int UpLimit;
		/// <summary>
		/// Entries are returned as stored strings; nothing here parses them.
		/// </summary>
		public List<string> MarkSpritePosList = new List<string>();

		public string GetMarkSpritePosList(int index)
		{
			return MarkSpritePosList[index];
		}

		public int MarkSpritePosListLength
		{
			get { return MarkSpritePosList.Count; }
		}
	}
}
