/*
 * Subclasses FBProvider with itself and FB_TipsEquipList as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_TipsEquipListProvider : FBProvider<FB_TipsEquipListProvider, FB_TipsEquipList>
	{
	}
}
