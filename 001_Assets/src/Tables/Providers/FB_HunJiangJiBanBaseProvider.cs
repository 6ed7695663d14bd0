/*
 * Keeps FB_HunJiangJiBanBase rows; no members added to the base.
 */
namespace Shark
{
	public class FB_HunJiangJiBanBaseProvider : FBProvider<FB_HunJiangJiBanBaseProvider, FB_HunJiangJiBanBase>
	{
	}
}
