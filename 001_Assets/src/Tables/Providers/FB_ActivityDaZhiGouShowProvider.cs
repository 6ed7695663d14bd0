/*
 * Stores FB_ActivityDaZhiGouShow rows; RowType names FB_ActivityDaZhiGouShow for the loader.
 */
namespace Shark
{
	public class FB_ActivityDaZhiGouShowProvider : FBProvider<FB_ActivityDaZhiGouShowProvider, FB_ActivityDaZhiGouShow>
	{
	}
}
