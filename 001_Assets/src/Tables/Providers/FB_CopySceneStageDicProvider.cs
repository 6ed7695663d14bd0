/*
 * Keeps FB_CopySceneStageDic rows; ListData keeps AddRow order.
 */
namespace Shark
{
	public class FB_CopySceneStageDicProvider : FBProvider<FB_CopySceneStageDicProvider, FB_CopySceneStageDic>
	{
	}
}
