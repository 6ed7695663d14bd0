/*
 * Stores FB_EquipAttrRate rows; long ids are cast to int.
 */
namespace Shark
{
	public class FB_EquipAttrRateProvider : FBProvider<FB_EquipAttrRateProvider, FB_EquipAttrRate>
	{
	}
}
