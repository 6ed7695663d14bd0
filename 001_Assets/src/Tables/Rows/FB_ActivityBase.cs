/*
 * Holds one activity row: many scalar settings plus four int lists (DropBtnIDList, EndTimeList,
 * OpenTimeList, RewardIDList), each read through a GetX(index) getter and a Length property.
 * Getters index the list directly, so an index outside 0 to Length minus 1 throws
 * ArgumentOutOfRangeException; lists start empty, so Length is 0 for a row that never filled one.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActivityBase table (002_Lib/Resources/Tables/FB_ActivityBase.txt), filled by column name.</summary>
	public class FB_ActivityBase
	{
		public int ID;
		public int AddActivityId;
		public int CopySceneID;
		public int FunctionBaseID;
		public int IntroduceId;
		public int JoinCountId;
		public int MissionID;
		public int MopUpID;
		public int MopUpMDID;
		public int SubUIID;
		public int TargetNpcDataID;
		public int TargetNpcSceneID;
		public int UIID;
		public int ActivityPoint;
		public int ActivityRewardType;
		public string ActivityTxtType;
		public int ActivityType;
		public int AfterSomeDayOpen;
		public string BtnName;
		public bool CanJoinAfterDone;
		public int Icon;
		public int InitLogic;
		public bool IsRecommond;
		public bool IsRedPoint;
		public bool IsStillShow;
		public bool IsSupportOtherWorld;
		public int JoinLimit;
		public int JoinLimitType;
		public int MaxLvlLimit;
		public string MenuIcon;
		public string MenuIconName;
		public int MinLvlLimit;
		public string Name;
		public int OpenTimeType;
		public int OpenType;
		public int PrepareTime;
		public int RefreshType;
		public int Rounds;
		public int SearchType;
		public int ShowLevel;
		public int ShowType;
		public int SortWeight;
		/// <summary>
		/// Only X and Z are stored as floats; the row has no Y field.
		/// </summary>
		public float TargetNpcPosX;
		public float TargetNpcPosZ;
		public string TimeDesc;
		public int TotalPoint;
		public int TunSongIndex;
		public string TxtTips;
		public List<int> DropBtnIDList = new List<int>();
		/// <summary>
		/// EndTimeList and OpenTimeList are independent lists; nothing here keeps their counts
		/// equal, so when pairing entries read index i only below both EndTimeListLength and
		/// OpenTimeListLength.
		/// </summary>
		public List<int> EndTimeList = new List<int>();
		public List<int> OpenTimeList = new List<int>();
		public List<int> RewardIDList = new List<int>();

		public int GetDropBtnIDList(int index)
		{
			return DropBtnIDList[index];
		}

		public int DropBtnIDListLength
		{
			get { return DropBtnIDList.Count; }
		}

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

		public int GetRewardIDList(int index)
		{
			return RewardIDList[index];
		}

		public int RewardIDListLength
		{
			get { return RewardIDList.Count; }
		}
	}
}
