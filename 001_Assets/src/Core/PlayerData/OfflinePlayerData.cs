/*
 * Holds how a player not in the scene looks; the three model ids start at -1 and the color list
 * starts empty, not null.
 */
using System.Collections.Generic;
using Shark;

/// <summary>
/// 不在线（不在场景里）的玩家的外观（GameManager.OfflinePlayerData）：排行榜、星域图等界面查看某个玩家时填写，
/// 假模型按它换上衣服、武器、发型、捏脸和染色。
/// </summary>
public class OfflinePlayerData
{
	public int ClothModelID = -1;
	public int WeaponModelID = -1;
	public int HairModelID = -1;
	public SMDKneadFaceFinalData kneadFaceFinalData;
	public List<AvatarColorInfo> avatarColorInfos = new List<AvatarColorInfo>();
}
