// Stand-in for the namespace Decode, which files import and never use.
namespace Decode
{
	public static class DecodeNamespace
	{
	}
}
