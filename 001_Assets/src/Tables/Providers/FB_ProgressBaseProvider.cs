/*
 * Closes FBProvider over this class and FB_ProgressBase; it adds no members of its own.
 */
namespace Shark
{
	public class FB_ProgressBaseProvider : FBProvider<FB_ProgressBaseProvider, FB_ProgressBase>
	{
	}
}
