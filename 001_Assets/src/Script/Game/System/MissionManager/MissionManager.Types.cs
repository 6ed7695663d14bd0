namespace Shark
{
	public partial class MissionManager
	{
		/// <summary>FB_MissionBase.MissionType: 0 is the main line (as MissionShortCutItem reads it).</summary>
		public static class EShark_MissionType
		{
			public const int Main = 0;
			public const int Branch = 1;
			public const int DayFlag = 2;
			public const int DynamicEvent = 3;
			public const int MainActivity = 4;
		}

		/// <summary>FB_MissionBase.SubId of a dynamic event mission.</summary>
		public static class EShark_DynamicEventIndex
		{
			public const int freemanberef = 1;
		}

		/// <summary>FB_MissionBase.SubId of a main activity mission.</summary>
		public enum EShark_ActivityIndex
		{
			Intensify = 1,
		}
	}
}
