/*
 * Closes FBProvider over this class and FB_JieYuanLevelUp; it adds no members of its own.
 */
namespace Shark
{
	public class FB_JieYuanLevelUpProvider : FBProvider<FB_JieYuanLevelUpProvider, FB_JieYuanLevelUp>
	{
	}
}
