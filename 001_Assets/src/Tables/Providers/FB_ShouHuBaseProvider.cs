/*
 * An empty subclass naming FBProvider for FB_ShouHuBase, with itself as the first type argument.
 */
namespace Shark
{
	public class FB_ShouHuBaseProvider : FBProvider<FB_ShouHuBaseProvider, FB_ShouHuBase>
	{
	}
}
