/*
 * Holds FB_HuanJingType rows; duplicate ids: both listed, last by id.
 */
namespace Shark
{
	public class FB_HuanJingTypeProvider : FBProvider<FB_HuanJingTypeProvider, FB_HuanJingType>
	{
	}
}
