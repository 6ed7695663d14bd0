/*
 * FB_FlyCutterUI rows; AddRow casts each object to FB_FlyCutterUI.
 */
namespace Shark
{
	public class FB_FlyCutterUIProvider : FBProvider<FB_FlyCutterUIProvider, FB_FlyCutterUI>
	{
	}
}
