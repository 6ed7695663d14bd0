// Stand-in for the namespace Games.Packets, which files import and never use.
namespace Games.Packets
{
	public static class PacketsNamespace
	{
	}
}
