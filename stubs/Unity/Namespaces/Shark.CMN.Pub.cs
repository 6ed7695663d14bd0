// Stand-in for the namespace Shark.CMN.Pub, which files import and never use.
namespace Shark.CMN.Pub
{
	public static class PubNamespace
	{
	}
}
