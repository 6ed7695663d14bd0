/*
 * FB_JiLingQiLingGongMingAddAttr store; a repeated id keeps the last row.
 */
namespace Shark
{
	public class FB_JiLingQiLingGongMingAddAttrProvider : FBProvider<FB_JiLingQiLingGongMingAddAttrProvider, FB_JiLingQiLingGongMingAddAttr>
	{
	}
}
