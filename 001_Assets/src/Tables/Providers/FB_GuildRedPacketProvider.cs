/*
 * Stores FB_GuildRedPacket rows; Clear wipes id map and ListData.
 */
namespace Shark
{
	public class FB_GuildRedPacketProvider : FBProvider<FB_GuildRedPacketProvider, FB_GuildRedPacket>
	{
	}
}
