/*
 * Closes FBProvider over this class and FB_JiYiBase; its body is empty.
 */
namespace Shark
{
	public class FB_JiYiBaseProvider : FBProvider<FB_JiYiBaseProvider, FB_JiYiBase>
	{
	}
}
