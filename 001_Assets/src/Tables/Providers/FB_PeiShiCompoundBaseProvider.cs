/*
 * All behaviour for FB_PeiShiCompoundBase comes from FBProvider; this class declares nothing
 * extra.
 */
namespace Shark
{
	public class FB_PeiShiCompoundBaseProvider : FBProvider<FB_PeiShiCompoundBaseProvider, FB_PeiShiCompoundBase>
	{
	}
}
