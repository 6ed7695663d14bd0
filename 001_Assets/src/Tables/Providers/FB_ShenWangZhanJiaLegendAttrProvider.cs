/*
 * Closes FBProvider over this class and FB_ShenWangZhanJiaLegendAttr; it adds no members of its
 * own.
 */
namespace Shark
{
	public class FB_ShenWangZhanJiaLegendAttrProvider : FBProvider<FB_ShenWangZhanJiaLegendAttrProvider, FB_ShenWangZhanJiaLegendAttr>
	{
	}
}
