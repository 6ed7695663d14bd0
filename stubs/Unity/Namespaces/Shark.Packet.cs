// Stand-in for the namespace Shark.Packet, which files import and never use.
namespace Shark.Packet
{
	public static class PacketNamespace
	{
	}
}
