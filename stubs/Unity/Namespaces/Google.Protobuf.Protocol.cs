// Stand-in for the namespace Google.Protobuf.Protocol, which files import and never use.
namespace Google.Protobuf.Protocol
{
	public static class ProtocolNamespace
	{
	}
}
