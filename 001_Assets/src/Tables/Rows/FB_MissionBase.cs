/*
 * Holds one mission row: integer cross-references, three sets of X/Y/Z floats, flags and one cost
 * list. Fields that are never assigned keep the C# defaults (0, 0f, false). The list is created
 * empty, so its Length reads 0 rather than failing.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MissionBase table (002_Lib/Resources/Tables/FB_MissionBase.txt), filled by column name.</summary>
	public class FB_MissionBase
	{
		public int Id;
		public int AcceptDataID;
		public int AccepteNpcSceneID;
		public int BeforeMissionStoryID;
		public int BonusID;
		public int ChapterNameStringID;
		public int ChapterStringID;
		public int CompleteDataID;
		public int CompleteNpcSceneID;
		public int FailedID;
		public int LimitID;
		public int LogicID;
		public int MidMissionStoryID;
		public int NextBranchMissionID;
		public int NextMissionID;
		public int OpenUIID;
		public int PreMissionStoryID;
		public int StoryMovId;
		public int SubId;
		public int TargetDataID;
		public int TargetNpcSceneID;
		/// <summary>
		/// Each position is split across three float fields that the caller has to combine. All
		/// three stay 0f if never assigned, so an unset position reads as the origin.
		/// </summary>
		public float AccepteNpcPosX;
		public float AccepteNpcPosY;
		public float AccepteNpcPosZ;
		public float CompleteNpcPosX;
		public float CompleteNpcPosY;
		public float CompleteNpcPosZ;
		public int DelayAffterCommit;
		public int DimChangeOnAccept;
		public bool IsAutoAptMission;
		public bool IsAutoComplete;
		public bool IsCanUseShoe;
		public bool IsMissionComplete;
		public bool IsNeedTransmit;
		public bool IsUseFlyPath;
		public bool IsUseMount;
		public int LogicType;
		public int MissionType;
		public float TargetNpcPosX;
		public float TargetNpcPosY;
		public float TargetNpcPosZ;
		public int UIParam;
		/// <summary>
		/// Created empty, not null, so GetPassMissionCostList(0) on an empty list throws
		/// ArgumentOutOfRangeException; check PassMissionCostListLength first.
		/// </summary>
		public List<int> PassMissionCostList = new List<int>();

		public int GetPassMissionCostList(int index)
		{
			return PassMissionCostList[index];
		}

		/// <summary>
		/// Reads Count on every call, so it reflects values added to the public list after
		/// construction.
		/// </summary>
		public int PassMissionCostListLength
		{
			get { return PassMissionCostList.Count; }
		}
	}
}
