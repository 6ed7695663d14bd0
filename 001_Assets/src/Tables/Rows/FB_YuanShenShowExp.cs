using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the YuanShenShowExp table (002_Lib/Resources/Tables/FB_YuanShenShowExp.txt), filled by column name.</summary>
	public class FB_YuanShenShowExp
	{
		public int PlayerLv;
		public List<long> ParamList = new List<long>();

		public long GetParamList(int index)
		{
			return ParamList[index];
		}

		public int ParamListLength
		{
			get { return ParamList.Count; }
		}
	}
}
