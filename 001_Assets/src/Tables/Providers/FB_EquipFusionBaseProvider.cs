/*
 * Holds FB_EquipFusionBase rows; ListData follows AddRow order.
 */
namespace Shark
{
	public class FB_EquipFusionBaseProvider : FBProvider<FB_EquipFusionBaseProvider, FB_EquipFusionBase>
	{
	}
}
