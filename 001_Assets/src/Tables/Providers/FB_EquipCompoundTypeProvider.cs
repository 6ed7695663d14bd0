/*
 * Keeps FB_EquipCompoundType rows by id and in add order.
 */
namespace Shark
{
	public class FB_EquipCompoundTypeProvider : FBProvider<FB_EquipCompoundTypeProvider, FB_EquipCompoundType>
	{
	}
}
