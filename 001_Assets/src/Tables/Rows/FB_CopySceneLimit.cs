/*
 * Holds one limit row: many int id columns, attempt and timing counts, level and team limits,
 * display flags, and a guide id list read by index.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CopySceneLimit table (002_Lib/Resources/Tables/FB_CopySceneLimit.txt), filled by column name.</summary>
	public class FB_CopySceneLimit
	{
		public int Id;
		public int ActivityID;
		public int BuyAttendTimesMDID;
		public int BuyCostID;
		public int CoolDownTimeMDID;
		public int CostItemID;
		public int DamageRankID;
		public int EvaluationId;
		public int IntroduceId;
		public int MDId;
		public int SceneId;
		public int TeamPlatformId;
		public int UseItemAddCountID;
		public int VIPLimitID;
		public int AttendTimes;
		public int CSBonusTimes;
		public int ChangeJobLimit;
		public int CoolDownTime;
		public int CopySceneType;
		public int CostNum;
		public int EvaluationLogic;
		public int ExtraPassReward;
		public bool IsShowAutoExit;
		public bool IsShowMov;
		public int LogicTime;
		/// <summary>
		/// MaxLvl and MinLvl are stored as read; nothing here checks that MinLvl is not above
		/// MaxLvl.
		/// </summary>
		public int MaxLvl;
		public int MinLvl;
		public int MinMenCount;
		public string Name;
		public int PassIndex;
		public int ReliveTimes;
		public int WaitEndTime;
		public List<int> GuideDictIDList = new List<int>();

		/// <summary>
		/// Throws ArgumentOutOfRangeException for any index outside 0 to GuideDictIDListLength - 1.
		/// </summary>
		public int GetGuideDictIDList(int index)
		{
			return GuideDictIDList[index];
		}

		public int GuideDictIDListLength
		{
			get { return GuideDictIDList.Count; }
		}
	}
}
