/*
 * An empty subclass naming FBProvider for FB_OccupationBase, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_OccupationBaseProvider : FBProvider<FB_OccupationBaseProvider, FB_OccupationBase>
	{
	}
}
