/*
 * Subclasses FBProvider with itself and FB_WingBase as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WingBaseProvider : FBProvider<FB_WingBaseProvider, FB_WingBase>
	{
	}
}
