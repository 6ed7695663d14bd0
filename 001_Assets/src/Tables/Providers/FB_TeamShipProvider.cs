/*
 * Subclasses FBProvider with itself and FB_TeamShip as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_TeamShipProvider : FBProvider<FB_TeamShipProvider, FB_TeamShip>
	{
	}
}
