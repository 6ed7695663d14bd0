/*
 * Stores FB_FunctionPrepare rows; missing ids give null on lookup.
 */
namespace Shark
{
	public class FB_FunctionPrepareProvider : FBProvider<FB_FunctionPrepareProvider, FB_FunctionPrepare>
	{
	}
}
