/*
 * Records which avatar piece is equipped. The skin config row for the message Id gives its
 * EquipType, which picks the weapon, clothes or hair slot to set. Ids with no config row, and
 * other equip types, change nothing, and no event is raised.
 */
using Common;

namespace Shark
{
	public class GC_SelectAvatarHandler
	{
		public static void Execute(object msg)
		{
			GC_SelectAvatar tGC_SelectAvatar = msg as GC_SelectAvatar;
			if (tGC_SelectAvatar == null)
			{
				return;
			}
			FB_PlayerSkinBase dataById = FB_PlayerSkinBaseProvider.Instance.GetDataById(tGC_SelectAvatar.Id);
			if (dataById == null)
			{
				return;
			}
			switch ((EAvatarType)dataById.EquipType)
			{
			case EAvatarType.AvatarType_Weapon:
				GameManager.gameManager.PlayerDataPool.AvatarData.EquipWeaponId = tGC_SelectAvatar.Id;
				break;
			case EAvatarType.AvatarType_Clothes:
				GameManager.gameManager.PlayerDataPool.AvatarData.EquipClothId = tGC_SelectAvatar.Id;
				break;
			case EAvatarType.AvatarType_Hair:
				GameManager.gameManager.PlayerDataPool.AvatarData.EquipHairId = tGC_SelectAvatar.Id;
				break;
			}
		}
	}
}
