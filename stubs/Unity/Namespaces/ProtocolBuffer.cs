// Stand-in for the namespace ProtocolBuffer, which files import and never use.
namespace ProtocolBuffer
{
	public static class ProtocolBufferNamespace
	{
	}
}
