/*
 * An empty subclass naming FBProvider for FB_LingGangBase, with itself as the first type argument.
 */
namespace Shark
{
	public class FB_LingGangBaseProvider : FBProvider<FB_LingGangBaseProvider, FB_LingGangBase>
	{
	}
}
