/*
 * Keeps FB_EquipTips rows; duplicate ids: both listed, last one by id.
 */
namespace Shark
{
	public class FB_EquipTipsProvider : FBProvider<FB_EquipTipsProvider, FB_EquipTips>
	{
	}
}
