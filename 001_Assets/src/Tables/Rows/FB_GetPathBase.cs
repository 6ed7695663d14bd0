using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the GetPathBase table (002_Lib/Resources/Tables/FB_GetPathBase.txt), filled by column name.</summary>
	public class FB_GetPathBase
	{
		public int Id;
		public int FuncBaseID;
		public string BtnDesc;
		public string Icon;
		public string Name;
		public int Type;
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
