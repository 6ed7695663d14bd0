/*
 * Holds FB_EquipExchange rows; Clear resets both collections.
 */
namespace Shark
{
	public class FB_EquipExchangeProvider : FBProvider<FB_EquipExchangeProvider, FB_EquipExchange>
	{
	}
}
