// DreamLandOpt: enum, written from its uses in 9 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum DreamLandOpt
	{
		AllUnEquip = 0,
		BreakLimit = 1,
		DeyiOpt_qianghua = 2,
		DeyiOpt_unlock = 3,
		DLOPT_UNLOCK_HUANJINGEQUIP = 4,
		DLOPT_UNLOCK_HUANJINGEQUIP_SLOT = 5,
		DLOPT_UPGRADE_HUANJINGEQUIP = 6,
		DLOPT_UPGRADE_JIBAN = 7,
		DreamLandOpt_Active = 8,
		DreamLandOpt_down = 9,
		DreamLandOpt_LvUp = 10,
		DreamLandOpt_Unlock = DLOPT_UNLOCK_HUANJINGEQUIP_SLOT, // the equipment cells open the slot-unlock tip (639) by this name
		DreamLandOpt_Wear = 12,
		EDO_Msg_UnlockHero = 13,
		Equip = 14,
		Evolve = 15,
		LegendSkin = 16,
		Lock = 17,
		UnEquip = 18,
		UnLock = 19,
		Utragene = 20,
	}
}
