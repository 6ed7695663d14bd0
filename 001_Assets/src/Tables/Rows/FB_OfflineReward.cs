/*
 * Holds one offline-reward row with two long fields and four integer lists. Each list is read
 * through a getter and Length pair that index and count the list directly, so the Length property
 * bounds the getter index.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the OfflineReward table (002_Lib/Resources/Tables/FB_OfflineReward.txt), filled by column name.</summary>
	public class FB_OfflineReward
	{
		public int Id;
		public int RecMinDef;
		public int RecMinLv;
		public int SceneType;
		/// <summary>
		/// A long, so values above int.MaxValue (2147483647) are kept; passing one to an int
		/// parameter needs a cast that truncates.
		/// </summary>
		public long StandardExp;
		public long YuanShenExp;
		public List<int> RecAttrIdList = new List<int>();
		public List<int> RecAttrValueList = new List<int>();
		/// <summary>
		/// ViewDropNumList and ViewDroplevelList keep separate counts, so check both Length
		/// properties before reading the same index from each. The lower-case l in
		/// ViewDroplevelList carries through to its getter and Length names.
		/// </summary>
		public List<int> ViewDropNumList = new List<int>();
		public List<int> ViewDroplevelList = new List<int>();

		public int GetRecAttrIdList(int index)
		{
			return RecAttrIdList[index];
		}

		public int RecAttrIdListLength
		{
			get { return RecAttrIdList.Count; }
		}

		public int GetRecAttrValueList(int index)
		{
			return RecAttrValueList[index];
		}

		public int RecAttrValueListLength
		{
			get { return RecAttrValueList.Count; }
		}

		public int GetViewDropNumList(int index)
		{
			return ViewDropNumList[index];
		}

		public int ViewDropNumListLength
		{
			get { return ViewDropNumList.Count; }
		}

		public int GetViewDroplevelList(int index)
		{
			return ViewDroplevelList[index];
		}

		public int ViewDroplevelListLength
		{
			get { return ViewDroplevelList.Count; }
		}
	}
}
