// DreamLandOpt: enum, written from its uses in 9 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest), save the equipment cells' names
// of the tip (639)'s operations (DreamLandOpt_Active, _LvUp, _Unlock), which are the tip's DLOPT_* values.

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
		DreamLandOpt_Active = DLOPT_UNLOCK_HUANJINGEQUIP, // the equipment cells open the activation tip (639) by this name
		DreamLandOpt_down = 9,
		DreamLandOpt_LvUp = DLOPT_UPGRADE_HUANJINGEQUIP, // and the upgrade tip by this one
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
