using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the RuneLevelExp table (002_Lib/Resources/Tables/FB_RuneLevelExp.txt), filled by column name.</summary>
	public class FB_RuneLevelExp
	{
		public List<int> QualityList = new List<int>();

		public int GetQualityList(int index)
		{
			return QualityList[index];
		}

		public int QualityListLength
		{
			get { return QualityList.Count; }
		}
	}
}
