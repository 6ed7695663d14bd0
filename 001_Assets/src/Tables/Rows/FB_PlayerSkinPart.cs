using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the PlayerSkinPart table (002_Lib/Resources/Tables/FB_PlayerSkinPart.txt), filled by column name.</summary>
	public class FB_PlayerSkinPart
	{
		public int CustomColorID;
		public int DefaultColor;
		public string Name;
		public List<int> RecommendColorIDList = new List<int>();

		public int GetRecommendColorIDList(int index)
		{
			return RecommendColorIDList[index];
		}

		public int RecommendColorIDListLength
		{
			get { return RecommendColorIDList.Count; }
		}
	}
}
