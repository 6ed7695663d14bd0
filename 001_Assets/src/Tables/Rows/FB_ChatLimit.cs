using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ChatLimit table (002_Lib/Resources/Tables/FB_ChatLimit.txt), filled by column name.</summary>
	public class FB_ChatLimit
	{
		public int ReplaceItemId;
		public int HighVolLimit;
		public int ItemLimit;
		public int LevelLimit;
		public float MaxSpeechDuration;
		public string Name;
		public int RechargeRMBLimit;
		public int RechargeYuanBaoLimit;
		public int ReplaceItemCount;
		public int TimeLimit;
		public int UseItemNumber;
		public int VIPLevel;
		public int VitalityLimit;
	}
}
