/*
 * Holds FB_ChangeJob8ComprehendUp rows; the long overload narrows ids to int.
 */
namespace Shark
{
	public class FB_ChangeJob8ComprehendUpProvider : FBProvider<FB_ChangeJob8ComprehendUpProvider, FB_ChangeJob8ComprehendUp>
	{
	}
}
