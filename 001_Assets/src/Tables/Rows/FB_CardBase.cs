using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CardBase table (002_Lib/Resources/Tables/FB_CardBase.txt), filled by column name.</summary>
	public class FB_CardBase
	{
		public int ID;
		public int CompoundId;
		public int DecomposeId;
		public int GetWayStrId;
		public string CardIcon;
		public string CardName;
		public int Quality;
		public string Tips;
		public List<int> StarmapIDList = new List<int>();

		public int GetStarmapIDList(int index)
		{
			return StarmapIDList[index];
		}

		public int StarmapIDListLength
		{
			get { return StarmapIDList.Count; }
		}
	}
}
