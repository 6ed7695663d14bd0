/*
 * Closes FBProvider over this class and FB_MarryWuNvBase; it adds no members of its own.
 */
namespace Shark
{
	public class FB_MarryWuNvBaseProvider : FBProvider<FB_MarryWuNvBaseProvider, FB_MarryWuNvBase>
	{
	}
}
