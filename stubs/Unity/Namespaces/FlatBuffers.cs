// Stand-in for the namespace FlatBuffers, which files import and never use.
namespace FlatBuffers
{
	public static class FlatBuffersNamespace
	{
	}
}
