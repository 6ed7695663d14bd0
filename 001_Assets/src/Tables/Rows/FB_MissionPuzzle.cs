using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MissionPuzzle table (002_Lib/Resources/Tables/FB_MissionPuzzle.txt), filled by column name.</summary>
	public class FB_MissionPuzzle
	{
		public int PuzzleID;
		public List<string> RightList = new List<string>();

		public string GetRightList(int index)
		{
			return RightList[index];
		}

		public int RightListLength
		{
			get { return RightList.Count; }
		}
	}
}
