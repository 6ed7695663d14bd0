/*
 * FB_Impact store; GetDataById returns null for unknown ids.
 */
namespace Shark
{
	public class FB_ImpactProvider : FBProvider<FB_ImpactProvider, FB_Impact>
	{
	}
}
