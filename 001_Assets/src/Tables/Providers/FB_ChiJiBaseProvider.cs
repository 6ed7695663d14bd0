/*
 * Holds FB_ChiJiBase rows; no members besides those inherited.
 */
namespace Shark
{
	public class FB_ChiJiBaseProvider : FBProvider<FB_ChiJiBaseProvider, FB_ChiJiBase>
	{
	}
}
