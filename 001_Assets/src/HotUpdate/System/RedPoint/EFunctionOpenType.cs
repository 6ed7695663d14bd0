// EFunctionOpenType: static class of constants (the code hands its members to int parameters and compares them with ints), written from its uses in 6 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class EFunctionOpenType
	{
		public const int AvatarOpen = 0;
		public const int Bless = 1;
		public const int EFOT_369灵宝分解 = 2;
		public const int EFOT_UI_DIAMOND = 3;
		public const int EFOT_灵根续灵 = 4;
		public const int EFunctionOpenType_FreeBoss = 5;
		public const int GuildQuestion = 6;
		public const int JuHunOpen = 7;
		public const int MondayLuckDraw = 8;
		public const int RecastOpen = 9;
		public const int ShenShouState = 10;
		public const int SpecilOpenType_LiudabuweiDao = 11;
		public const int WorldBoss = 12;
		public const int WorldBossOpen = 13;
	}
}
