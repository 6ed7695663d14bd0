// Stand-in for the namespace SharkCoder, which files import and never use.
namespace SharkCoder
{
	public static class SharkCoderNamespace
	{
	}
}
