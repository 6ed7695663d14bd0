/*
 * Holds one row with an UnLockParamList and an UnLockTypeList, each exposed through an indexing
 * Get method and a Length property that returns its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShengLingCopySceneType table (002_Lib/Resources/Tables/FB_ShengLingCopySceneType.txt), filled by column name.</summary>
	public class FB_ShengLingCopySceneType
	{
		public int Id;
		public int LockStrId;
		public bool IsActive;
		public string TypeName;
		/// <summary>
		/// Starts as an empty list, so UnLockParamListLength is 0 until entries are added.
		/// </summary>
		public List<int> UnLockParamList = new List<int>();
		public List<int> UnLockTypeList = new List<int>();

		public int GetUnLockParamList(int index)
		{
			return UnLockParamList[index];
		}

		public int UnLockParamListLength
		{
			get { return UnLockParamList.Count; }
		}

		public int GetUnLockTypeList(int index)
		{
			return UnLockTypeList[index];
		}

		public int UnLockTypeListLength
		{
			get { return UnLockTypeList.Count; }
		}
	}
}
