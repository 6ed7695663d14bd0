/*
 * FB_EquipAttrValue store; all behavior inherited from FBProvider.
 */
namespace Shark
{
	public class FB_EquipAttrValueProvider : FBProvider<FB_EquipAttrValueProvider, FB_EquipAttrValue>
	{
	}
}
