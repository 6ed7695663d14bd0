/*
 * Holds one mission row of integer ids, a name and a score, plus a count-limit list read by index
 * or count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHCangBaoMission table (002_Lib/Resources/Tables/FB_SYHCangBaoMission.txt), filled by column name.</summary>
	public class FB_SYHCangBaoMission
	{
		public int ID;
		public int ActivityId;
		public int DicId;
		public int FuntionOpenID;
		public int MDId;
		public int ShowItemId;
		public int UIID;
		public string ActivityName;
		public int Score;
		public List<int> CountLimitList = new List<int>();

		/// <summary>
		/// Passes index straight to the list, so a value outside 0 to CountLimitListLength - 1
		/// throws.
		/// </summary>
		public int GetCountLimitList(int index)
		{
			return CountLimitList[index];
		}

		public int CountLimitListLength
		{
			get { return CountLimitList.Count; }
		}
	}
}
