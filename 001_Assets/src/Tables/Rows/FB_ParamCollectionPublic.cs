using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ParamCollectionPublic table (002_Lib/Resources/Tables/FB_ParamCollectionPublic.txt), filled by column name.</summary>
	public class FB_ParamCollectionPublic
	{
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
