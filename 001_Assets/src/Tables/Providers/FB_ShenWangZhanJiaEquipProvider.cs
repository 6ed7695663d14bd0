/*
 * All behaviour for FB_ShenWangZhanJiaEquip comes from FBProvider; this class declares nothing
 * extra.
 */
namespace Shark
{
	public class FB_ShenWangZhanJiaEquipProvider : FBProvider<FB_ShenWangZhanJiaEquipProvider, FB_ShenWangZhanJiaEquip>
	{
	}
}
