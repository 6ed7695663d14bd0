/*
 * Stores FB_EquipFavPoint rows; GetDataById returns null for unknown ids.
 */
namespace Shark
{
	public class FB_EquipFavPointProvider : FBProvider<FB_EquipFavPointProvider, FB_EquipFavPoint>
	{
	}
}
