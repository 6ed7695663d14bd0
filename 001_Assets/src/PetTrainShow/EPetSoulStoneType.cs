// EPetSoulStoneType: enum, written from its uses in 1 file of the tree.
// The value is the FB_PetSoulStone Type that PetSoulStoneData.IsUnLock gives the pet (宠物天赋, unlocked by the pet's level: 1);
// 0 is the wing's page (PetSoulStoneData.PAGE_TYPE_ID.WING).

namespace Shark
{
	public enum EPetSoulStoneType
	{
		ZuoJi = 1,
	}
}
