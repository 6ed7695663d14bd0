// EEquipPoint: enum, written from its uses in 8 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EEquipPoint
	{
		// the gem pages name a part by the string 2003220 + its component (as XiLianEquipTag does): DiaChaiJie's members
		// (Weapon .. Shoe) and DiamondCuiLianLogic's (EEQUIP_Cap .. EEQUIP_Guard) are numbered in the order of their switches;
		// EEQUIP_Main is the component 10 that the gem code leaves out
		Belt = 8,
		Cap = 2,
		Cloth = 3,
		Cuff = 4,
		CuffBack = 5,
		// OtherPlayerPropertyUILogic's equip cells EEP_Weapon .. EEP_Shouhu are the components 0-10 (as the Model* members), in its order
		EEP_BELT = 5,
		EEP_Boots = 7,
		EEP_Cloth = 1,
		EEP_Gloves = 4,
		EEP_HAND = 9,
		EEP_Leggings = 5,
		EEP_NECKLACE = 11,
		EEP_Necklace = 2,
		EEP_PANTS = 13,
		EEP_Ring1 = 8,
		EEP_Ring2 = 9,
		EEP_Sash = 6,
		EEP_SHOE = 17,
		EEP_Shouhu = 10,
		EEP_TALISMAN = 19,
		EEP_ViceWeapon = 3,
		EEP_Weapon = 0,
		EEQUIO_Pant = 8,
		EEQUIP_Belt = 6,
		EEQUIP_Cap = 0,
		EEQUIP_Cloth = 1,
		EEQUIP_Cuff = 5,
		EEQUIP_Guard = 9,
		EEQUIP_Main = 10,
		EEQUIP_Necklace = 3,
		EEQUIP_Ring = 4,
		EEQUIP_Shoes = 7,
		EEQUIP_Weapon = 2,
		EEquipPointNone = 33,
		HEAD = 34,
		// the model's equip points are FB_EquipAttr.Component 0-10: MainPlayerShowRoot walks them as (EEquipPoint)0..10
		// and UIItemCtrl.ChangeItem draws component 0 a main weapon, 1 a cloth, 2 a necklace ... 8 a ring, 10 a guard
		ModelBelt = 6,
		ModelCoat = 1,
		ModelGlove = 4,
		ModelHutui = 5,
		ModelNecklace = 2,
		ModelRing = 8,
		ModelRingAssist = 9,
		ModelShoe = 7,
		ModelShouhu = 10,
		ModelWeapon = 0,
		ModelWeaponAssist = 3,
		Necklace = 6,
		Pants = 7,
		Ring = 1,
		Shoe = 9,
		WEAPON = 50,
		Weapon = 0,
	}
}
