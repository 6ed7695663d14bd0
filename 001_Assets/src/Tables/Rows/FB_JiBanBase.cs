using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the JiBanBase table (002_Lib/Resources/Tables/FB_JiBanBase.txt), filled by column name.</summary>
	public class FB_JiBanBase
	{
		public int ID;
		public int InitQuality;
		public string Name;
		public List<int> CardIDList = new List<int>();

		public int GetCardIDList(int index)
		{
			return CardIDList[index];
		}

		public int CardIDListLength
		{
			get { return CardIDList.Count; }
		}
	}
}
