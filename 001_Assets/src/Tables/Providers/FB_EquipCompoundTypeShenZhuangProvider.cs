/*
 * FB_EquipCompoundTypeShenZhuang rows; GetData exposes the live dictionary.
 */
namespace Shark
{
	public class FB_EquipCompoundTypeShenZhuangProvider : FBProvider<FB_EquipCompoundTypeShenZhuangProvider, FB_EquipCompoundTypeShenZhuang>
	{
	}
}
