/*
 * An empty subclass naming FBProvider for FB_OldGodSuitBase, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_OldGodSuitBaseProvider : FBProvider<FB_OldGodSuitBaseProvider, FB_OldGodSuitBase>
	{
	}
}
