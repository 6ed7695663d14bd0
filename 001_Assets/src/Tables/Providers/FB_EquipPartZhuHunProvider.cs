/*
 * Stores FB_EquipPartZhuHun rows; no members beyond the inherited ones.
 */
namespace Shark
{
	public class FB_EquipPartZhuHunProvider : FBProvider<FB_EquipPartZhuHunProvider, FB_EquipPartZhuHun>
	{
	}
}
