// Stand-in for the namespace Google.ProtocolBuffers, which files import and never use.
namespace Google.ProtocolBuffers
{
	public static class ProtocolBuffersNamespace
	{
	}
}
