// Stand-in for the namespace Game.NetPacket, which files import and never use.
namespace Game.NetPacket
{
	public static class NetPacketNamespace
	{
	}
}
