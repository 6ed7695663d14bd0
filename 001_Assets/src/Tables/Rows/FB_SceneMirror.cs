/*
 * Holds DayGapList and MirrorCountList, both created empty and read through index getters and
 * Count-based lengths.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SceneMirror table (002_Lib/Resources/Tables/FB_SceneMirror.txt), filled by column name.</summary>
	public class FB_SceneMirror
	{
		/// <summary>
		/// The two lists are not tied together here, so their counts may differ.
		/// </summary>
		public List<int> DayGapList = new List<int>();
		public List<int> MirrorCountList = new List<int>();

		public int GetDayGapList(int index)
		{
			return DayGapList[index];
		}

		public int DayGapListLength
		{
			get { return DayGapList.Count; }
		}

		public int GetMirrorCountList(int index)
		{
			return MirrorCountList[index];
		}

		public int MirrorCountListLength
		{
			get { return MirrorCountList.Count; }
		}
	}
}
