/*
 * Receives the unequip-avatar reply and does nothing with it.
 */
namespace Shark
{
	public class GC_UnEquipAvater_RetHandler
	{
		public static void Execute(object msg)
		{
		}
	}
}
