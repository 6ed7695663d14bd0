/*
 * FB_JiLingDestinyAddAttr table; AddRow casts to FB_JiLingDestinyAddAttr.
 */
namespace Shark
{
	public class FB_JiLingDestinyAddAttrProvider : FBProvider<FB_JiLingDestinyAddAttrProvider, FB_JiLingDestinyAddAttr>
	{
	}
}
