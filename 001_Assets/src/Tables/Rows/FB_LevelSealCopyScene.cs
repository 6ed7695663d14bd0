/*
 * Holds one row: ID, CopySceneId and two integer lists, CostValueList and ShowItemList, each read
 * through a getter and counted.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the LevelSealCopyScene table (002_Lib/Resources/Tables/FB_LevelSealCopyScene.txt), filled by column name.</summary>
	public class FB_LevelSealCopyScene
	{
		public int ID;
		public int CopySceneId;
		/// <summary>
		/// Starts empty and is sized independently of ShowItemList.
		/// </summary>
		public List<int> CostValueList = new List<int>();
		public List<int> ShowItemList = new List<int>();

		/// <summary>
		/// Indexes CostValueList directly; an index outside 0..CostValueListLength-1 throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public int GetCostValueList(int index)
		{
			return CostValueList[index];
		}

		public int CostValueListLength
		{
			get { return CostValueList.Count; }
		}

		public int GetShowItemList(int index)
		{
			return ShowItemList[index];
		}

		public int ShowItemListLength
		{
			get { return ShowItemList.Count; }
		}
	}
}
