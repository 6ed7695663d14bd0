using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the OldGodSuitBase table (002_Lib/Resources/Tables/FB_OldGodSuitBase.txt), filled by column name.</summary>
	public class FB_OldGodSuitBase
	{
		public int GodId;
		public string TagName;
		public List<int> SuitIDList = new List<int>();

		public int GetSuitIDList(int index)
		{
			return SuitIDList[index];
		}

		public int SuitIDListLength
		{
			get { return SuitIDList.Count; }
		}
	}
}
