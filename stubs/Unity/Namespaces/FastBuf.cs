// Stand-in for the namespace FastBuf, which files import and never use.
namespace FastBuf
{
	public static class FastBufNamespace
	{
	}
}
