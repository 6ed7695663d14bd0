/*
 * Holds one mission row with an id, text, a stage count, a type and UI fields, plus two integer
 * lists, each read by index and sized by a Length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the XingYuTicketMission table (002_Lib/Resources/Tables/FB_XingYuTicketMission.txt), filled by column name.</summary>
	public class FB_XingYuTicketMission
	{
		public int ID;
		public string MissionDesc;
		/// <summary>
		/// Stored separately; nothing here ties it to StageListLength.
		/// </summary>
		public int StageCount;
		public int Type;
		public int UI;
		public int UiNum;
		public List<int> StageList = new List<int>();
		public List<int> StageRewardList = new List<int>();

		public int GetStageList(int index)
		{
			return StageList[index];
		}

		public int StageListLength
		{
			get { return StageList.Count; }
		}

		public int GetStageRewardList(int index)
		{
			return StageRewardList[index];
		}

		public int StageRewardListLength
		{
			get { return StageRewardList.Count; }
		}
	}
}
