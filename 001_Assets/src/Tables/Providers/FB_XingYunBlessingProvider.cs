/*
 * Subclasses FBProvider with itself and FB_XingYunBlessing as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_XingYunBlessingProvider : FBProvider<FB_XingYunBlessingProvider, FB_XingYunBlessing>
	{
	}
}
