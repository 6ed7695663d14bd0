/*
 * Holds FB_ActivityBase rows; ListData keeps them in the order AddRow received them.
 */
namespace Shark
{
	public class FB_ActivityBaseProvider : FBProvider<FB_ActivityBaseProvider, FB_ActivityBase>
	{
	}
}
