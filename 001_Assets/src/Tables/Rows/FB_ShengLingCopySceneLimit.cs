using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShengLingCopySceneLimit table (002_Lib/Resources/Tables/FB_ShengLingCopySceneLimit.txt), filled by column name.</summary>
	public class FB_ShengLingCopySceneLimit
	{
		public int BossCount;
		public bool IsActive;
		public List<int> UnLockParamList = new List<int>();

		public int GetUnLockParamList(int index)
		{
			return UnLockParamList[index];
		}

		public int UnLockParamListLength
		{
			get { return UnLockParamList.Count; }
		}
	}
}
