/*
 * An empty subclass naming FBProvider for FB_MissionRoundConfig, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_MissionRoundConfigProvider : FBProvider<FB_MissionRoundConfigProvider, FB_MissionRoundConfig>
	{
	}
}
