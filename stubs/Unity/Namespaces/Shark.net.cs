// Stand-in for the namespace Shark.net, which files import and never use.
namespace Shark.net
{
	public static class netNamespace
	{
	}
}
