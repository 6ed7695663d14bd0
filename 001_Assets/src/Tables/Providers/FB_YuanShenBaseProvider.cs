/*
 * Subclasses FBProvider with itself and FB_YuanShenBase as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_YuanShenBaseProvider : FBProvider<FB_YuanShenBaseProvider, FB_YuanShenBase>
	{
	}
}
