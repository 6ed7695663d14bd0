/*
 * Subclasses FBProvider with itself and FB_ZhanLingLibao as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_ZhanLingLibaoProvider : FBProvider<FB_ZhanLingLibaoProvider, FB_ZhanLingLibao>
	{
	}
}
