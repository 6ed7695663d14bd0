/*
 * FB_AreaCode store; AddRow's object is cast to FB_AreaCode when stored.
 */
namespace Shark
{
	public class FB_AreaCodeProvider : FBProvider<FB_AreaCodeProvider, FB_AreaCode>
	{
	}
}
