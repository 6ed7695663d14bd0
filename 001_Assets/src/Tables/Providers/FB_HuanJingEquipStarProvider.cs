/*
 * FB_HuanJingEquipStar rows; GetData returns the dictionary itself.
 */
namespace Shark
{
	public class FB_HuanJingEquipStarProvider : FBProvider<FB_HuanJingEquipStarProvider, FB_HuanJingEquipStar>
	{
	}
}
