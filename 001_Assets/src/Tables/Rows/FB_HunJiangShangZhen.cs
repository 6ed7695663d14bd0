using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the HunJiangShangZhen table (002_Lib/Resources/Tables/FB_HunJiangShangZhen.txt), filled by column name.</summary>
	public class FB_HunJiangShangZhen
	{
		public int ID;
		public int ShangZhenAttrmultiple;
		public int UnLockType;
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
