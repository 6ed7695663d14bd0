// Stand-in for the namespace Protocol, which files import and never use.
namespace Protocol
{
	public static class ProtocolNamespace
	{
	}
}
