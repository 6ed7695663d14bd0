/*
 * An empty subclass naming FBProvider for FB_MarryXinWuBase, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_MarryXinWuBaseProvider : FBProvider<FB_MarryXinWuBaseProvider, FB_MarryXinWuBase>
	{
	}
}
