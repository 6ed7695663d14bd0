// EFittingType: enum, written from its uses in 14 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EFittingType
	{
		ArmId = 0,
		CLOTHES = 1,
		ClothoId = 2,
		Dress = 3,
		EFittingType_Katana = 4,
		EFittingType_MinNiClothing = 5,
		EFittingType_Pet = 6,
		EFittingType_Ride = 7,
		EFittingType_Weapon = 8,
		EFT_CLOTH = 9,
		eFT_CLOTH = 10,
		eFT_CrewShip = 11,
		EFT_HAIR = 12,
		eFT_HAIR = 13,
		EFT_MOUNT = 14,
		eFT_PET = 15,
		eFT_TEAM_SHIP = 16,
		EFT_TEAMSHIP = 17,
		EFT_WEAPON = 18,
		eFT_WEAPON = 19,
		EFT_WING = 20,
		eFT_WING = 21,
		Eyes = 22,
		FT_WING = 23,
		Glasses = 24,
		Hair = 25,
		HAIR = 26,
		Leg = 27,
		MOUNT = 28,
		Ride = 29,
		RiderId = 30,
		Shoe = 31,
		Stall = 32,
		Weapon = 33,
		WEAPON = 34,
		Wing = 35,
		WING = 36,
		WingUseId = 37,
	}
}
