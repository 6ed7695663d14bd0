/*
 * FB_HuanJingEquip store; the long overload casts ids to int.
 */
namespace Shark
{
	public class FB_HuanJingEquipProvider : FBProvider<FB_HuanJingEquipProvider, FB_HuanJingEquip>
	{
	}
}
