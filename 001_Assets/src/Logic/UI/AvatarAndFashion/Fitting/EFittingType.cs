// EFittingType: enum, written from its uses in 14 files of the tree.
// The fitting room's names carry FB_FittingBase's Type, the index of FittingManager's try/equip ids (nine):
// 0 cloth, 1 weapon, 2 wing, 3 mount, 4 team ship, 5 hair (FittingTool.IsOccupationLimit / IsHaveDyePart, EDyeType);
// CLOTHES/WEAPON/WING/MOUNT/HAIR (CollectSuitUILogic compares FB_FittingBase's Type with them) carry the same;
// the others are only ordered (as their names suggest).

namespace Shark
{
	public enum EFittingType
	{
		ArmId = 1,
		CLOTHES = 0,
		ClothoId = 0,
		Dress = 0,
		EFittingType_Katana = 4,
		EFittingType_MinNiClothing = 5,
		EFittingType_Pet = 6,
		EFittingType_Ride = 7,
		EFittingType_Weapon = 8,
		EFT_CLOTH = 0,
		eFT_CLOTH = 0,
		eFT_CrewShip = 4,
		EFT_HAIR = 5,
		eFT_HAIR = 5,
		EFT_MOUNT = 3,
		eFT_PET = 3,
		eFT_TEAM_SHIP = 4,
		EFT_TEAMSHIP = 4,
		EFT_WEAPON = 1,
		eFT_WEAPON = 1,
		EFT_WING = 2,
		eFT_WING = 2,
		Eyes = 22,
		FT_WING = 2,
		Glasses = 24,
		Hair = 5,
		HAIR = 5,
		Leg = 1,
		MOUNT = 3,
		Ride = 3,
		RiderId = 3,
		Shoe = 31,
		Stall = 5,
		Weapon = 33,
		WEAPON = 1,
		Wing = 35,
		WING = 2,
		WingUseId = 2,
	}
}
