using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShenQiRenZhuClass table (002_Lib/Resources/Tables/FB_ShenQiRenZhuClass.txt), filled by column name.</summary>
	public class FB_ShenQiRenZhuClass
	{
		public int ID;
		public int RewardId;
		public string Icon;
		public string Introduce;
		public string Name;
		public int OpenConditionParam;
		public int OpenConditionType;
		public List<int> TypeIdList = new List<int>();

		public int GetTypeIdList(int index)
		{
			return TypeIdList[index];
		}

		public int TypeIdListLength
		{
			get { return TypeIdList.Count; }
		}
	}
}
