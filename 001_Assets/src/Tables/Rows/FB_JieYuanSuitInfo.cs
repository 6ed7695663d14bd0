using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the JieYuanSuitInfo table (002_Lib/Resources/Tables/FB_JieYuanSuitInfo.txt), filled by column name.</summary>
	public class FB_JieYuanSuitInfo
	{
		public int ID;
		public int ActiveCount;
		public string Name;
		public int Quailty;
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
