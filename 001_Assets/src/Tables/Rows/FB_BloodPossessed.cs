using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the BloodPossessed table (002_Lib/Resources/Tables/FB_BloodPossessed.txt), filled by column name.</summary>
	public class FB_BloodPossessed
	{
		public int ID;
		public int CoolDownTimeID;
		public int DurationTime;
		public List<int> JobModelIDList = new List<int>();

		public int GetJobModelIDList(int index)
		{
			return JobModelIDList[index];
		}

		public int JobModelIDListLength
		{
			get { return JobModelIDList.Count; }
		}
	}
}
