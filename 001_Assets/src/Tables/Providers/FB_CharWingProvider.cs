/*
 * Keeps FB_CharWing rows; all behavior comes from FBProvider unchanged.
 */
namespace Shark
{
	public class FB_CharWingProvider : FBProvider<FB_CharWingProvider, FB_CharWing>
	{
	}
}
