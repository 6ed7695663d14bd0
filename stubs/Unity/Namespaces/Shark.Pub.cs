// Stand-in for the namespace Shark.Pub, which files import and never use.
namespace Shark.Pub
{
	public static class PubNamespace
	{
	}
}
