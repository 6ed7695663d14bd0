/*
 * Subclasses FBProvider with itself and FB_YuanShenShowExp as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_YuanShenShowExpProvider : FBProvider<FB_YuanShenShowExpProvider, FB_YuanShenShowExp>
	{
	}
}
