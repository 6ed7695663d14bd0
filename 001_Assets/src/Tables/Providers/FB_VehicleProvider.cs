/*
 * Subclasses FBProvider with itself and FB_Vehicle as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_VehicleProvider : FBProvider<FB_VehicleProvider, FB_Vehicle>
	{
	}
}
