using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the RMBAttribute table (002_Lib/Resources/Tables/FB_RMBAttribute.txt), filled by column name.</summary>
	public class FB_RMBAttribute
	{
		public List<int> ParamList = new List<int>();

		public int GetParamList(int index)
		{
			return ParamList[index];
		}

		public int ParamListLength
		{
			get { return ParamList.Count; }
		}
	}
}
