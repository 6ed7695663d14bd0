/*
 * FB_CommonItem rows; GetDataById returns null when the id is absent.
 */
namespace Shark
{
	public class FB_CommonItemProvider : FBProvider<FB_CommonItemProvider, FB_CommonItem>
	{
	}
}
