/*
 * An empty subclass naming FBProvider for FB_ShenShouEquipBase, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_ShenShouEquipBaseProvider : FBProvider<FB_ShenShouEquipBaseProvider, FB_ShenShouEquipBase>
	{
	}
}
