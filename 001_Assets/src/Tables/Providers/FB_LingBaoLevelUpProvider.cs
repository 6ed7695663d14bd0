/*
 * An empty subclass naming FBProvider for FB_LingBaoLevelUp, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_LingBaoLevelUpProvider : FBProvider<FB_LingBaoLevelUpProvider, FB_LingBaoLevelUp>
	{
	}
}
