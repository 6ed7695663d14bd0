/*
 * Closes FBProvider over this class and FB_ParamCollectionPublic; it adds no members of its own.
 */
namespace Shark
{
	public class FB_ParamCollectionPublicProvider : FBProvider<FB_ParamCollectionPublicProvider, FB_ParamCollectionPublic>
	{
	}
}
