/*
 * Closes FBProvider over this class and FB_MingGeBase; it adds no members of its own.
 */
namespace Shark
{
	public class FB_MingGeBaseProvider : FBProvider<FB_MingGeBaseProvider, FB_MingGeBase>
	{
	}
}
