/*
 * Closes FBProvider over this class and FB_PlayerHeadInfoCfg; it adds no members of its own.
 */
namespace Shark
{
	public class FB_PlayerHeadInfoCfgProvider : FBProvider<FB_PlayerHeadInfoCfgProvider, FB_PlayerHeadInfoCfg>
	{
	}
}
