/*
 * FB_ActivityAncientSealSearch table held in its own static Instance and collections.
 */
namespace Shark
{
	public class FB_ActivityAncientSealSearchProvider : FBProvider<FB_ActivityAncientSealSearchProvider, FB_ActivityAncientSealSearch>
	{
	}
}
