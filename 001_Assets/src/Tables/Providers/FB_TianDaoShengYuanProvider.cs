/*
 * Subclasses FBProvider with itself and FB_TianDaoShengYuan as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_TianDaoShengYuanProvider : FBProvider<FB_TianDaoShengYuanProvider, FB_TianDaoShengYuan>
	{
	}
}
