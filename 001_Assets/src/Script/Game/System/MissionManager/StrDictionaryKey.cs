// StrDictionaryKey: static class of constants, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class StrDictionaryKey
	{
		public const int FB_CanCelSkip = 0;
		public const int FB_FullPackCancelAutoSearch = 1;
		public const int FB_FullPackCannotLoot = 2;
		public const int FB_InCopyCantShowRichang = 3;
		public const int FB_ItemNotWash = 4;
		public const int FB_MainCantFinish = 5;
		public const int FB_MissionSendMes = 6;
		public const int FB_PleaseFinishMissionFirst = 7;
		public const int FB_RiChangCantFinish = 8;
		public const int FB_SureSkipRoundMission = 9;
		public const int FB_YuanbaoNotEnough = 10;
	}
}
