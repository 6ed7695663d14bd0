/*
 * Closes FBProvider over this class and FB_MaiDianPart; its body is empty.
 */
namespace Shark
{
	public class FB_MaiDianPartProvider : FBProvider<FB_MaiDianPartProvider, FB_MaiDianPart>
	{
	}
}
