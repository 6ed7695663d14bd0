/*
 * All behaviour for FB_ShenShouEquipLevelUp comes from FBProvider; this class declares nothing
 * extra.
 */
namespace Shark
{
	public class FB_ShenShouEquipLevelUpProvider : FBProvider<FB_ShenShouEquipLevelUpProvider, FB_ShenShouEquipLevelUp>
	{
	}
}
