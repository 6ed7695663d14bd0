// Stand-in for the namespace MarchingBytes, which files import and never use.
namespace MarchingBytes
{
	public static class MarchingBytesNamespace
	{
	}
}
