// EOPenLv: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EOPenLv
	{
		AncientGodOpen = 0,
		AvatarAwaken = 1,
		battlePowerFunOpen = 2,
		CollectSuit = 3,
		DestinyBlood = 4,
		DiamondSystem = 5,
		DragonSoul = 6,
		EvolutionTreasureOpen = 7,
		ExecutionTreasureOpen = 8,
		FateCaculatorOpen = 9,
		FateHuntOpen = 10,
		GuiZeLingYu = 11,
		JiLingFunctionOpen = 12,
		JuBaoPenOpen = 13,
		ShenYuFunOpen = 14,
		SoulPowerTreasureOpen = 15,
		StarSouls = 16,
		yuanshenRedPointFunOpen = 17,
	}
}
