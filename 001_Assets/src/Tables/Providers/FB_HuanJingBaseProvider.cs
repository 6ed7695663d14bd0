/*
 * Keeps FB_HuanJingBase rows; all members inherited from FBProvider.
 */
namespace Shark
{
	public class FB_HuanJingBaseProvider : FBProvider<FB_HuanJingBaseProvider, FB_HuanJingBase>
	{
	}
}
