/*
 * Closes FBProvider over this class and FB_MopUpBase; it adds no members of its own.
 */
namespace Shark
{
	public class FB_MopUpBaseProvider : FBProvider<FB_MopUpBaseProvider, FB_MopUpBase>
	{
	}
}
