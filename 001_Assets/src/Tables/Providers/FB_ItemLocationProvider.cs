/*
 * FB_ItemLocation rows; RowType reports FB_ItemLocation to the loader.
 */
namespace Shark
{
	public class FB_ItemLocationProvider : FBProvider<FB_ItemLocationProvider, FB_ItemLocation>
	{
	}
}
