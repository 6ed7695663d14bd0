/*
 * Holds one row of scalar columns, two of them bool flags, and two int lists read through index
 * getters and Count-backed Length properties.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the TeamPlatform table (002_Lib/Resources/Tables/FB_TeamPlatform.txt), filled by column name.</summary>
	public class FB_TeamPlatform
	{
		public int ID;
		public int ClassID;
		public int CopySceneID;
		public int MaxRobotId;
		public int MinRobotId;
		public int TimeLimitID;
		public int ChangeJobLimit;
		public bool ContainChild;
		public int DefaultMax;
		public int DefaultMin;
		public bool IsShowAddHp;
		public int LowLevelTips;
		public int MaxLevelLimit;
		public int MinLevelLimit;
		public string Name;
		public int OpenType;
		public int WaitingTime;
		/// <summary>
		/// EndTimeList and OpenTimeList have no length check between them, so a caller pairing
		/// entry i of each must confirm i is below both lengths.
		/// </summary>
		public List<int> EndTimeList = new List<int>();
		public List<int> OpenTimeList = new List<int>();

		/// <summary>
		/// Throws ArgumentOutOfRangeException for a negative index or one not below
		/// EndTimeListLength.
		/// </summary>
		public int GetEndTimeList(int index)
		{
			return EndTimeList[index];
		}

		public int EndTimeListLength
		{
			get { return EndTimeList.Count; }
		}

		public int GetOpenTimeList(int index)
		{
			return OpenTimeList[index];
		}

		public int OpenTimeListLength
		{
			get { return OpenTimeList.Count; }
		}
	}
}
