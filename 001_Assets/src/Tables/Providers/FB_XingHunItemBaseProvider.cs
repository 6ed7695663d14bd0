/*
 * Subclasses FBProvider with itself and FB_XingHunItemBase as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_XingHunItemBaseProvider : FBProvider<FB_XingHunItemBaseProvider, FB_XingHunItemBase>
	{
	}
}
