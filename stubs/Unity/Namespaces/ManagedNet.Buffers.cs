// Stand-in for the namespace ManagedNet.Buffers, which files import and never use.
namespace ManagedNet.Buffers
{
	public static class BuffersNamespace
	{
	}
}
