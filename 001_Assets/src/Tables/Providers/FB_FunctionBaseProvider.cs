/*
 * FB_FunctionBase table; RowType reports FB_FunctionBase to the loader.
 */
namespace Shark
{
	public class FB_FunctionBaseProvider : FBProvider<FB_FunctionBaseProvider, FB_FunctionBase>
	{
	}
}
