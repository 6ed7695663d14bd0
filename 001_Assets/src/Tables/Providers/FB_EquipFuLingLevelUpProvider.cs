/*
 * Keeps FB_EquipFuLingLevelUp rows; later rows win for a repeated id.
 */
namespace Shark
{
	public class FB_EquipFuLingLevelUpProvider : FBProvider<FB_EquipFuLingLevelUpProvider, FB_EquipFuLingLevelUp>
	{
	}
}
