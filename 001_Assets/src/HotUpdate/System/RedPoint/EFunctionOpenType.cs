// EFunctionOpenType: enum, written from its uses in 6 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EFunctionOpenType
	{
		AvatarOpen = 0,
		Bless = 1,
		EFOT_369灵宝分解 = 2,
		EFOT_UI_DIAMOND = 3,
		EFOT_灵根续灵 = 4,
		EFunctionOpenType_FreeBoss = 5,
		GuildQuestion = 6,
		JuHunOpen = 7,
		MondayLuckDraw = 8,
		RecastOpen = 9,
		ShenShouState = 10,
		SpecilOpenType_LiudabuweiDao = 11,
		WorldBoss = 12,
		WorldBossOpen = 13,
	}
}
