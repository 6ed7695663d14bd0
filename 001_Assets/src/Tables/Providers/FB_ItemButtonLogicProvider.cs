/*
 * Holds FB_ItemButtonLogic rows; GetData gives the dictionary AddRow fills.
 */
namespace Shark
{
	public class FB_ItemButtonLogicProvider : FBProvider<FB_ItemButtonLogicProvider, FB_ItemButtonLogic>
	{
	}
}
