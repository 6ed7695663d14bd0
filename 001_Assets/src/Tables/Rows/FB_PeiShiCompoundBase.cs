/*
 * Holds one row of ids, a name and two integer lists, RequireIDList and RequireNumList. Each list
 * is read through a getter and Length pair that go straight to the List.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the PeiShiCompoundBase table (002_Lib/Resources/Tables/FB_PeiShiCompoundBase.txt), filled by column name.</summary>
	public class FB_PeiShiCompoundBase
	{
		public int ID;
		public int StrID;
		public int UnLockItemId;
		public int AvatarExp;
		public string Name;
		public int Quality;
		public int Type;
		public List<int> RequireIDList = new List<int>();
		/// <summary>
		/// Its count is independent of RequireIDList; for example, 4 ids with 1 number allow only
		/// index 0 to be read from both.
		/// </summary>
		public List<int> RequireNumList = new List<int>();

		public int GetRequireIDList(int index)
		{
			return RequireIDList[index];
		}

		public int RequireIDListLength
		{
			get { return RequireIDList.Count; }
		}

		public int GetRequireNumList(int index)
		{
			return RequireNumList[index];
		}

		public int RequireNumListLength
		{
			get { return RequireNumList.Count; }
		}
	}
}
