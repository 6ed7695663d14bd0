/*
 * Keeps FB_ActivityChickenBase rows by id; all behavior comes from FBProvider.
 */
namespace Shark
{
	public class FB_ActivityChickenBaseProvider : FBProvider<FB_ActivityChickenBaseProvider, FB_ActivityChickenBase>
	{
	}
}
