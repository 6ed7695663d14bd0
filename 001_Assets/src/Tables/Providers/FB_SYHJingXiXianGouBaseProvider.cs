/*
 * Closes FBProvider over this class and FB_SYHJingXiXianGouBase; its body is empty.
 */
namespace Shark
{
	public class FB_SYHJingXiXianGouBaseProvider : FBProvider<FB_SYHJingXiXianGouBaseProvider, FB_SYHJingXiXianGouBase>
	{
	}
}
