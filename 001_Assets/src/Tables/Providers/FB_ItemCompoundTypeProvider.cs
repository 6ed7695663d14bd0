/*
 * Stores FB_ItemCompoundType rows by id and in add order.
 */
namespace Shark
{
	public class FB_ItemCompoundTypeProvider : FBProvider<FB_ItemCompoundTypeProvider, FB_ItemCompoundType>
	{
	}
}
