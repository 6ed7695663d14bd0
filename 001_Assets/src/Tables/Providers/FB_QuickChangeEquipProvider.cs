/*
 * An empty subclass naming FBProvider for FB_QuickChangeEquip, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_QuickChangeEquipProvider : FBProvider<FB_QuickChangeEquipProvider, FB_QuickChangeEquip>
	{
	}
}
