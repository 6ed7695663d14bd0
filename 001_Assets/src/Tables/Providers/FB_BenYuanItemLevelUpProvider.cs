/*
 * Keeps FB_BenYuanItemLevelUp rows by id plus in add order.
 */
namespace Shark
{
	public class FB_BenYuanItemLevelUpProvider : FBProvider<FB_BenYuanItemLevelUpProvider, FB_BenYuanItemLevelUp>
	{
	}
}
