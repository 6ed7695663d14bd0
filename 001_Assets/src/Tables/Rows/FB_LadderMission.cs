/*
 * Holds one row with ShowId, IdStrDic and two integer lists, HonorList and TargetList, each
 * exposed by a getter and a count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the LadderMission table (002_Lib/Resources/Tables/FB_LadderMission.txt), filled by column name.</summary>
	public class FB_LadderMission
	{
		public int ShowId;
		public int IdStrDic;
		public List<int> HonorList = new List<int>();
		public List<int> TargetList = new List<int>();

		public int GetHonorList(int index)
		{
			return HonorList[index];
		}

		public int HonorListLength
		{
			get { return HonorList.Count; }
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException when index is negative or not below TargetListLength.
		/// </summary>
		public int GetTargetList(int index)
		{
			return TargetList[index];
		}

		public int TargetListLength
		{
			get { return TargetList.Count; }
		}
	}
}
