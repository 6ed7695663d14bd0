/*
 * FB_EquipRecast table; Clear must precede a refill to avoid duplicates.
 */
namespace Shark
{
	public class FB_EquipRecastProvider : FBProvider<FB_EquipRecastProvider, FB_EquipRecast>
	{
	}
}
