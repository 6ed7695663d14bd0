/*
 * Closes FBProvider over this class and FB_JieYuanSuit; its body is empty.
 */
namespace Shark
{
	public class FB_JieYuanSuitProvider : FBProvider<FB_JieYuanSuitProvider, FB_JieYuanSuit>
	{
	}
}
