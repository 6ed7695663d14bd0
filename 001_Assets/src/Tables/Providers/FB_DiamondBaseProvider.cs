/*
 * FB_DiamondBase rows; the long overload casts the id to int.
 */
namespace Shark
{
	public class FB_DiamondBaseProvider : FBProvider<FB_DiamondBaseProvider, FB_DiamondBase>
	{
	}
}
