/*
 * FB_AdvancedBase table, one static Instance holding its rows.
 */
namespace Shark
{
	public class FB_AdvancedBaseProvider : FBProvider<FB_AdvancedBaseProvider, FB_AdvancedBase>
	{
	}
}
