/*
 * Closes FBProvider over this class and FB_JiLingTreeBase; it adds no members of its own.
 */
namespace Shark
{
	public class FB_JiLingTreeBaseProvider : FBProvider<FB_JiLingTreeBaseProvider, FB_JiLingTreeBase>
	{
	}
}
